// Stand-in for 2D Toolkit's text mesh: the screen shows the text as of the last Commit.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
	public Color color;
	public Color color2;
	private string committed = "";

	public string shownText
	{
		get { return committed; }
	}

	public void Commit()
	{
		committed = text ?? "";
	}
}
