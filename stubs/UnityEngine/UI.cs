// Stand-in for Unity's UI and scene modules: only the members that the game's scripts call.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string value;

		public string text
		{
			get => value;
			set { this.value = value; Engine.Say(name + ": " + value); }
		}
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		bool value = true;

		public bool interactable
		{
			get => value;
			set { this.value = value; Engine.Say(name + (value ? " interactable" : " not interactable")); }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Drops the loaded objects; the host builds the named scene. Time.timeScale carries over.
		public static void LoadScene(string sceneName)
		{
			Engine.Begin();
			Engine.scene = sceneName;
			System.Console.WriteLine("scene " + sceneName + " loaded");
		}
	}
}
