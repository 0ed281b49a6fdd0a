// Stand-in for the rider's bike, whose riding is not part of this code: it only carries the figures
// that the HUD reads, which the start sets.
public class player_controls : UnityEngine.MonoBehaviour {
	public float total_distance, player_speed, missile_time, show_hs, show_op_lane_dis, keep_above_hs, opposit_lane_dis;
	public int total_score, missiles_avail, show_close_calls, close_calls;
	public bool flag_missile_fired;
}
