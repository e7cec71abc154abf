// Stands in for NGUI's UICamera: sits on the UI camera, and takes the host's touches on an
// object (Click, Press, Drag, Select), sending NGUI's OnClick/OnPress/OnDrag/OnSelect messages.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static Vector2 lastTouchPosition;
	static List<UICamera> mList = new List<UICamera>();
	static GameObject mSelected;

	static UICamera()
	{
		Engine.Resetting += () => { mList.Clear(); mSelected = null; lastTouchPosition = Vector2.zero; };
	}

	// The camera of the first UICamera, or the main camera when there is none.
	public static Camera mainCamera
	{
		get { return mList.Count > 0 ? mList[0].GetComponent<Camera>() : Camera.main; }
	}

	void OnEnable()
	{
		mList.Add(this);
	}

	void OnDisable()
	{
		mList.Remove(this);
	}

	// A button that is not isEnabled has its collider off, as has an object whose collider is
	// disabled: the touch does not reach it.
	static bool Reaches(GameObject go)
	{
		if (go == null) return false;
		Collider c = go.GetComponent<Collider>();
		if (c != null && !c.enabled) return false;
		UIButton b = go.GetComponent<UIButton>();
		return b == null || b.isEnabled;
	}

	static void TouchAt(GameObject go)
	{
		Camera cam = mainCamera;
		if (cam != null) lastTouchPosition = cam.WorldToScreenPoint(go.transform.position);
	}

	public static void Click(GameObject go)
	{
		if (!Reaches(go)) return;
		TouchAt(go);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		UIButton b = go.GetComponent<UIButton>();
		if (b != null && b.enabled) EventDelegate.Execute(b.onClick);
	}

	public static void Press(GameObject go, bool pressed)
	{
		if (!Reaches(go)) return;
		if (pressed) TouchAt(go);
		go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
	}

	public static void Drag(GameObject go, Vector2 delta)
	{
		if (!Reaches(go)) return;
		lastTouchPosition = lastTouchPosition + delta;
		go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
	}

	// The object selected before is told it lost the selection.
	public static void Select(GameObject go)
	{
		if (!Reaches(go)) return;
		if (mSelected != null && mSelected != go)
			mSelected.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
		mSelected = go;
		go.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
	}
}
