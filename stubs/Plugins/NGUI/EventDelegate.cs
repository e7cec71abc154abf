// Stands in for NGUI's EventDelegate: a callback, or a public method picked by name on a
// component as the Inspector wires buttons and sliders.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;
	MonoBehaviour mTarget;
	string mMethodName;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	// An exception in the called method is logged and the game goes on, as in the engine.
	public void Execute()
	{
		try
		{
			if (mCallback != null)
				mCallback();
			else if (mTarget != null)
				mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null).Invoke(mTarget, null);
		}
		catch (System.Exception e) { Debug.LogError(e.InnerException ?? e); }
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}

	public static void Add(List<EventDelegate> list, Callback callback)
	{
		list.Add(new EventDelegate(callback));
	}
}
