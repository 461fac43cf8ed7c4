// Replacement of tk2d's text mesh: the text set is shown only after Commit().
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text = "";
	public string shownText = "";

	public void Commit () { shownText = text; }
}
