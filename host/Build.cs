// Small helpers the level and prefab builders share: objects, labels, sprites, buttons, clips.
using UnityEngine;

public static class Build
{
	// A new object at its parent's origin (null parent: at the root).
	public static GameObject Obj(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
			go.layer = parent.gameObject.layer;
		}
		return go;
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	public static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	public static UISprite Sprite(string name, Transform parent, string spriteName = "")
	{
		UISprite sprite = Add<UISprite>(name, parent);
		sprite.spriteName = spriteName;
		return sprite;
	}

	public static UISlicedSprite Sliced(string name, Transform parent, string spriteName = "")
	{
		UISlicedSprite sprite = Add<UISlicedSprite>(name, parent);
		sprite.spriteName = spriteName;
		return sprite;
	}

	// An NGUI button: a collider and a UIButtonMessage sending the function to the target; a label with its caption.
	public static GameObject Button(string name, Transform parent, GameObject target, string function, string caption = null)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<BoxCollider>();
		UIButtonMessage message = go.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		if (caption != null)
		{
			Label("Label", go.transform, caption);
		}
		return go;
	}

	// An NGUI camera under the root, whose children are the clickable widgets.
	public static GameObject UICam(string name, Transform parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Camera>();
		go.AddComponent<UICamera>();
		return go;
	}

	public static AnimationClip Clip(string name, float length, WrapMode wrap = WrapMode.Default)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		clip.wrapMode = wrap;
		return clip;
	}

	// An Animation with the named clips, each of the given length; the first is the default clip.
	public static Animation Anim(GameObject go, float length, params string[] clips)
	{
		Animation animation = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		foreach (string name in clips)
		{
			animation.AddClip(Clip(name, length), name);
		}
		if (clips.Length > 0)
		{
			animation.clip = animation.GetClip(clips[0]);
		}
		return animation;
	}
}
