// Small replacement for the NGUI UI kit: the grid, scroll view and 2D sprite members the project
// calls, written from their callers.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical
	}

	public Arrangement arrangement;
	public float cellWidth;
	public float cellHeight;
	// 0: no limit per line.
	public int maxPerLine;

	// Lays out the active children in cells, then waits until it is enabled again.
	void Update ()
	{
		bool horizontal = arrangement == Arrangement.Horizontal;
		int n = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild (i);
			if (!child.gameObject.activeSelf)
				continue;

			int line = maxPerLine > 0 ? n / maxPerLine : 0;
			int place = maxPerLine > 0 ? n % maxPerLine : n;
			child.localPosition = new Vector3 ((horizontal ? place : line) * cellWidth, -(horizontal ? line : place) * cellHeight, 0);
			n++;
		}
		enabled = false;
	}
}

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition ()
	{
		transform.localPosition = Vector3.zero;
	}
}

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;
	public int width;
	public int height;
	public Color color;
}
