using UnityEngine;

/// <summary>
/// Sits on a child of a floor piece and keeps one random hurdle at its own position, as its child.
/// </summary>
public class HurdleGenerator : MonoBehaviour {

	public GameObject[] hurdles;
	private GameObject hurdle;

	// Use this for initialization
	void Start () {
		placeHurdle();
	}

	/// <summary>
	/// Called when the floor is recycled: the old hurdle goes (destroying one that the shield already
	/// destroyed is harmless) and a new random one is placed.
	/// </summary>
	public void resetHurdle(){
		Destroy(hurdle);
		placeHurdle();
	}

	void placeHurdle(){
		hurdle = Instantiate(hurdles[Random.Range(0, hurdles.Length)], transform.position, transform.rotation);
		hurdle.transform.SetParent(transform);
	}
}
