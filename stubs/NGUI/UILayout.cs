// Stands in for NGUI's UIGrid and UITable: lay the active children out.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow = false;

	/// <summary>
	/// Unlike NGUI's UIGrid, which also lays out once in Start, this lays out only when
	/// repositionNow is set or Reposition is called.
	/// </summary>
	void LateUpdate()
	{
		if (repositionNow)
		{
			Reposition();
		}
	}

	// Active children in their order, one cell each: rows (Horizontal) or columns (Vertical) of maxPerLine (0 = one line)
	public void Reposition()
	{
		repositionNow = false;
		int x = 0;
		int y = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf)
			{
				continue;
			}
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				y++;
			}
		}
	}
}

public class UITable : MonoBehaviour
{
	public int columns = 1;
	public Vector2 padding = new Vector2(0f, 0f);
	public bool repositionNow = false;

	void LateUpdate()
	{
		if (repositionNow)
		{
			Reposition();
		}
	}

	// Active children in their order, by their widgets' bounds: columns per row (0 = one row), rows downwards
	public void Reposition()
	{
		repositionNow = false;
		float x = 0f;
		float y = 0f;
		float rowHeight = 0f;
		int column = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf)
			{
				continue;
			}
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, t);
			Vector3 min = b.size.x > 0f || b.size.y > 0f ? b.min - t.localPosition : Vector3.zero;
			Vector3 size = b.size;
			t.localPosition = new Vector3(x + padding.x - min.x, y - padding.y - (min.y + size.y), t.localPosition.z);
			x += size.x + padding.x * 2f;
			rowHeight = Mathf.Max(rowHeight, size.y + padding.y * 2f);
			if (++column >= columns && columns > 0)
			{
				column = 0;
				x = 0f;
				y -= rowHeight;
				rowHeight = 0f;
			}
		}
	}
}
