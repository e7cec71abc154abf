// Stands in for NGUI's UIGrid: Reposition places the children in their order, one cell apart,
// in a row (rightwards) or a column (downwards).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public void Reposition()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * i, 0f, t.localPosition.z)
				: new Vector3(0f, -cellHeight * i, t.localPosition.z);
		}
	}
}
