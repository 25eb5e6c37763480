using UnityEngine;

public class GUIUtils
{
	/// <summary>
	/// Finds the active object, scales its pixelInset from the 800 x 480 layout to the screen and
	/// returns its GUITexture.
	/// </summary>
	public static GUITexture FindAndFit(string name)
	{
		GUITexture tex = GameObject.Find(name).guiTexture;
		float scaleX = Screen.width / 800f, scaleY = Screen.height / 480f;
		Rect inset = tex.pixelInset;
		tex.pixelInset = new Rect(inset.x * scaleX, inset.y * scaleY, inset.width * scaleX, inset.height * scaleY);
		return tex;
	}
}
