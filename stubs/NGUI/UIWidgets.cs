// Stands in for NGUI's widgets and containers (UIWidget, UILabel, UISprite, UISlicedSprite, UITexture, UIPanel, UIRoot, UICamera): called members only.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	public Transform cachedTransform
	{
		get { return transform; }
	}

	// NGUI 2.x: size relative to localScale (sprites carry their pixel size in localScale)
	public virtual Vector2 relativeSize
	{
		get { return new Vector2(1f, 1f); }
	}

	// No atlas here: snap position and scale to whole pixels
	public virtual void MakePixelPerfect()
	{
		Transform t = transform;
		Vector3 p = t.localPosition;
		t.localPosition = new Vector3(System.MathF.Round(p.x), System.MathF.Round(p.y), p.z);
		Vector3 s = t.localScale;
		t.localScale = new Vector3(Mathf.Max(1f, System.MathF.Round(s.x)), Mathf.Max(1f, System.MathF.Round(s.y)), s.z);
	}
}

public class UILabel : UIWidget
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	// In units of the font size (localScale): CJK characters are one unit wide, others half, one unit per line
	public override Vector2 relativeSize
	{
		get
		{
			string[] lines = mText.Split('\n');
			float width = 0f;
			foreach (string line in lines)
			{
				float w = 0f;
				foreach (char ch in line)
				{
					w += ch >= 0x2E80 ? 1f : 0.5f;
				}
				width = Mathf.Max(width, w);
			}
			return new Vector2(width, lines.Length);
		}
	}
}

public class UISprite : UIWidget
{
	/// <summary>
	/// Setting spriteName only stores the name here; NGUI also looks the sprite up in its atlas and
	/// redraws the widget.
	/// </summary>
	public string spriteName;
}

public class UISlicedSprite : UISprite
{
}

public class UITexture : UIWidget
{
	public Material material;
}

public class UIPanel : MonoBehaviour
{
	public Transform cachedTransform
	{
		get { return transform; }
	}
}

public class UIRoot : MonoBehaviour
{
}

public class UICamera : MonoBehaviour
{
	// Layers whose objects receive this camera's UI events (the game zeroes it to block input)
	public LayerMask eventReceiverMask = -1;
}
