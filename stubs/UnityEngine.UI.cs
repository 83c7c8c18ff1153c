// Stand-in for Unity's UI (UnityEngine.UI): the Text, Image and Button state the game's scripts
// read and set. Nothing is drawn; the host's "texts" command prints the active Texts.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
