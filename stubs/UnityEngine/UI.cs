// Plain stand-in of the Unity engine: the UI's Text and Image, with Unity's meaning for the members
// that the scripts call. Nothing is drawn. Not Unity itself.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}
}
