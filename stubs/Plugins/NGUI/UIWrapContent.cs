// Stands in for NGUI's UIWrapContent: SortAlphabetically places the children in the order of
// their names, itemSize apart along the movement of the scroll view above; as that view moves, a
// child that goes more than half the row's span from the centre of its clip region is moved to
// the other end of the row.
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;

	public void SortAlphabetically()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++) list.Add(transform.GetChild(i));
		list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		bool horizontal = sv == null || sv.movement == UIScrollView.Movement.Horizontal;
		for (int i = 0; i < list.Count; i++)
			list[i].localPosition = horizontal ? new Vector3(itemSize * i, 0f, 0f) : new Vector3(0f, -itemSize * i, 0f);
		WrapContent();
	}

	public void WrapContent()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv == null) return;
		bool horizontal = sv.movement == UIScrollView.Movement.Horizontal;
		float extents = itemSize * transform.childCount * 0.5f;
		Vector3 center = sv.clipCenter - transform.localPosition;
		foreach (Transform t in transform)
		{
			float distance = horizontal ? t.localPosition.x - center.x : t.localPosition.y - center.y;
			float shift = distance < -extents ? extents * 2f : distance > extents ? -extents * 2f : 0f;
			if (shift != 0f) t.localPosition = t.localPosition + (horizontal ? new Vector3(shift, 0f, 0f) : new Vector3(0f, shift, 0f));
		}
	}
}
