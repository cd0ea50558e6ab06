using UnityEngine;

/// <summary>
/// Detects swipes from the mouse, which Unity also fills from a touch on a phone. A press and release
/// closer than minSwipeDistance is no swipe; otherwise the longer axis decides the direction.
/// </summary>
public class SwipeControls : MonoBehaviour {

	public enum SwipeDirection
	{
		None,
		Up,
		Down,
		Left,
		Right
	}

	public float minSwipeDistance = 50f; // in pixels
	private Vector3 startPosition;
	private SwipeDirection swipeDirection = SwipeDirection.None;

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			startPosition = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0) && Vector3.Distance(startPosition, Input.mousePosition) >= minSwipeDistance) {
			float dx = Input.mousePosition.x - startPosition.x;
			float dy = Input.mousePosition.y - startPosition.y;
			if (Mathf.Abs(dx) > Mathf.Abs(dy)) {
				swipeDirection = dx > 0 ? SwipeDirection.Right : SwipeDirection.Left;
			} else {
				swipeDirection = dy > 0 ? SwipeDirection.Up : SwipeDirection.Down;
			}
		}
	}

	/// <summary>
	/// Returns the last swipe once and then None, so a gesture is acted on once.
	/// </summary>
	public SwipeDirection getSwipeDirection () {
		SwipeDirection direction = swipeDirection;
		swipeDirection = SwipeDirection.None;
		return direction;
	}
}
