using UnityEngine;

/// <summary>
/// Makes the objects of a scene as the editor would: named, placed, with blank clips and textures.
/// </summary>
public static class Scene
{
	public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A GUITexture at a fraction of the screen, pixelInset width by height pixels.</summary>
	public static GUITexture Tex(string name, float x, float y, float width = 100, float height = 40, GameObject parent = null)
	{
		GUITexture tex = Obj(name, x, y, 0, parent).AddComponent<GUITexture>();
		tex.pixelInset = new Rect(0, 0, width, height);
		tex.texture = new Texture2D();
		return tex;
	}

	public static GUIText Text(string name, GameObject parent = null)
	{
		return Obj(name, 0, 0, 0, parent).AddComponent<GUIText>();
	}

	public static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	public static Camera Cam(string name, bool main, float x = 0, float y = 0, float z = -10, GameObject parent = null)
	{
		GameObject go = Obj(name, x, y, z, parent);
		if (main) go.tag = "MainCamera";
		return go.AddComponent<Camera>();
	}

	/// <summary>An object with a box collider, for rays and contacts.</summary>
	public static GameObject Solid(string name, float x, float y, float z = 0, bool trigger = false, GameObject parent = null)
	{
		GameObject go = Obj(name, x, y, z, parent);
		go.AddComponent<Collider>().isTrigger = trigger;
		return go;
	}

	/// <summary>The spinner scene of both builds.</summary>
	public static void Loading()
	{
		Tex("loadingBg", 0, 0);
		Obj("Loading").AddComponent<Loading>().wheelTexture = new Texture2D();
	}
}
