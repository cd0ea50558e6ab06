/// <summary>
/// The second detector, read for left and right, so that reading up and down does not consume a
/// sideways swipe.
/// </summary>
public class SwipeControls2 : SwipeControls {
}
