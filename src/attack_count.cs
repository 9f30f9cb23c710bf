using UnityEngine;

/// <summary>
/// Script on the oil rig "HD981". While station_status is not 0, enemy collisions cost the player
/// ship health.
/// </summary>
public class attack_count : MonoBehaviour {
	public int station_status=1;
}
