// Stands in for NGUI's NGUITools and NGUIMath helpers: called members only.
using UnityEngine;

public static class NGUITools
{
	// Activating also wakes the children when all of them were switched off one by one (old recursive style)
	public static void SetActive(GameObject go, bool state)
	{
		if (go == null)
		{
			return;
		}
		go.SetActive(state);
		if (!state)
		{
			return;
		}
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++)
		{
			if (t.GetChild(i).gameObject.activeSelf)
			{
				return;
			}
		}
		for (int i = 0; i < t.childCount; i++)
		{
			SetActive(t.GetChild(i).gameObject, true);
		}
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null)
			{
				return comp;
			}
		}
		return null;
	}
}

public static class NGUIMath
{
	public static Bounds CalculateRelativeWidgetBounds(Transform t)
	{
		return CalculateRelativeWidgetBounds(t, t);
	}

	// Bounds of the active widgets under child, each relativeSize x its localScale around its position, in root's space
	public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
	{
		UIWidget[] widgets = child.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0)
		{
			return new Bounds(Vector3.zero, Vector3.zero);
		}
		Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
		Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
		foreach (UIWidget w in widgets)
		{
			Vector2 size = w.relativeSize;
			Transform wt = w.transform;
			for (int corner = 0; corner < 4; corner++)
			{
				float cx = (corner & 1) == 0 ? -0.5f : 0.5f;
				float cy = (corner & 2) == 0 ? -0.5f : 0.5f;
				Vector3 p = new Vector3(cx * size.x * wt.localScale.x, cy * size.y * wt.localScale.y, 0f);
				for (Transform c = wt; c != null && c != root; c = c.parent)
				{
					p = c.localRotation * p + c.localPosition;
					Transform up = c.parent;
					if (up != null && up != root)
					{
						p = new Vector3(p.x * up.localScale.x, p.y * up.localScale.y, p.z * up.localScale.z);
					}
				}
				min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
				max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
			}
		}
		return new Bounds((min + max) * 0.5f, max - min);
	}
}
