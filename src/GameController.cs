public class GameController : Singleton<GameController> {
	public SoundController soundController;
	public StoreManager storeManager;
	// The level being played; the main menu picks it.
	public int SelectedLevel;
	// The run's cash, which the level-clear payout reads.
	public int Game_Cash;

	// Restarting drops the cash of the run that was left.
	public void deductCash () {
		Game_Cash = 0;
	}
}
