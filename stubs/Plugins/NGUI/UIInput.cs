// Stands in for NGUI's UIInput: the typed value, shown in its label.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			if (label != null) label.text = value;
		}
	}
}
