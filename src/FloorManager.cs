using UnityEngine;

/// <summary>
/// Recycles the straight floor pieces: MoveFloorScript reports the z of a piece that the runner has
/// passed, and that piece is moved ahead with fresh hurdles and used again.
/// </summary>
public class FloorManager : MonoBehaviour {

	public MoveFloorScript[] floors;

	public void UpdateTrack(float z){
		// A piece not in the list (a turning piece of InstnatiatePath) is left alone.
		foreach (MoveFloorScript floor in floors) {
			if (floor.transform.position.z == z) {
				floor.rearrangeHurdle(z);
				floor.isUsed = true;
				break;
			}
		}
	}
}
