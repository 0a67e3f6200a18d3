// The player's part of a scene: what a Unity scene file would hold, built in code. The art is
// blank: textures, clips and sprites are named placeholders.
using System;
using UnityEngine;

namespace Play
{
	public static class Kit
	{
		public static GameObject Obj(string name, GameObject parent = null, params Type[] components)
		{
			GameObject go = new GameObject(name, components);
			if (parent != null) go.transform.parent = parent.transform;
			return go;
		}

		public static T Add<T>(this GameObject go) where T : Component { return go.AddComponent<T>(); }

		public static GameObject Panel(GameObject parent, string name)
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<UIPanel>();
			return go;
		}

		public static UILabel Label(GameObject parent, string name, string text = "")
		{
			UILabel l = Obj(name, parent).AddComponent<UILabel>();
			l.text = text;
			return l;
		}

		public static UISprite Sprite(GameObject parent, string name, string sprite)
		{
			UISprite s = Obj(name, parent).AddComponent<UISprite>();
			s.spriteName = sprite;
			return s;
		}

		public static UITexture Texture(GameObject parent, string name, Texture2D texture)
		{
			UITexture t = Obj(name, parent).AddComponent<UITexture>();
			t.mainTexture = texture;
			return t;
		}

		/// <summary>An NGUI image button: a collider, the button and its "Background" sprite, and a "Label" when given text.</summary>
		public static GameObject Button(GameObject parent, string name, string sprite, string text = null)
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<BoxCollider>();
			UIImageButton b = go.AddComponent<UIImageButton>();
			b.target = Sprite(go, "Background", sprite);
			b.normalSprite = b.pressedSprite = sprite;
			b.disabledSprite = sprite + "_Disabled";
			if (text != null) Label(go, "Label", text);
			return go;
		}

		public static Texture2D Tex(string name) { return new Texture2D(64, 64) { name = name }; }
		public static AudioClip Clip(string name, float length = 1f) { return new AudioClip { name = name, length = length }; }

		/// <summary>A scene's UI root, with its UI camera.</summary>
		public static GameObject UIRoot(string name = "UIRoot")
		{
			GameObject root = Obj(name);
			Camera cam = Obj("Camera", root).AddComponent<Camera>();
			cam.orthographic = true;
			return root;
		}
	}
}
