// Stands in for NGUI's UIWrapContent: SortAlphabetically places the children in the order of
// their names, itemSize apart along the movement of the scroll view above.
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
	}
}
