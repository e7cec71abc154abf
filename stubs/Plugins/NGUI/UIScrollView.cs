// Stands in for NGUI's UIScrollView and the clipping of its panel: the panel that holds a list is
// moved by drags and arrows along its movement axis, and ResetPosition brings it back to where it
// started; a UIWrapContent below wraps its children on each move.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical }

	public Movement movement = Movement.Horizontal;
	// The centre of the panel's clip region in the panel's own space, as the Inspector sets it.
	public Vector3 baseClipCenter;
	Vector3 mStart;

	// The clip region stays put on screen as the panel moves, so its centre moves the other way in here.
	public Vector3 clipCenter { get { return baseClipCenter - (transform.localPosition - mStart); } }

	void Awake()
	{
		mStart = transform.localPosition;
	}

	public void ResetPosition()
	{
		transform.localPosition = mStart;
		Moved();
	}

	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition = transform.localPosition + relative;
		Moved();
	}

	void Moved()
	{
		UIWrapContent wrap = GetComponentInChildren<UIWrapContent>();
		if (wrap != null) wrap.WrapContent();
	}

	void OnDrag(Vector2 delta)
	{
		if (!enabled) return;
		MoveRelative(movement == Movement.Horizontal ? new Vector3(delta.x, 0f, 0f) : new Vector3(0f, delta.y, 0f));
	}
}
