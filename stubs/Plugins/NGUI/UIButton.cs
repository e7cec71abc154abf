// Stands in for NGUI's UIButton: its onClick delegates (wired as the Inspector did) run when
// UICamera clicks it; a button that is not isEnabled takes no touch at all.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
	public List<EventDelegate> onClick = new List<EventDelegate>();
}
