// Stand-in for Unity's UI (UnityEngine.UI), not Unity itself: a Text holds its string and an Image its
// sprite and colour; nothing is drawn (the example's `screen` command prints them). Left out: layout,
// canvases, events, every other UI component.
namespace UnityEngine.UI
{
	public sealed class Text : Behaviour
	{
		public string text = "";
	}

	public sealed class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}
