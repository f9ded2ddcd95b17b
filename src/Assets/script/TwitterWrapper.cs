using UnityEngine;

public class TwitterWrapper
{
	// open the tweet page for that text and link
	public static void ShareScore (string text, string link, string imagePath)
	{
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString(text) + "&url=" + System.Uri.EscapeDataString(link));
	}
}
