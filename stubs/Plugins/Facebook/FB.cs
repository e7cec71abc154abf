/*
 * Stands in for the Facebook SDK's FB class: a plain sign-in and sharing service. The player is
 * not logged in until Login, which succeeds; Feed appends the post as one line
 * (link name, picture, message) to <persistentDataPath>/facebook_feed.txt and answers success.
 * The logged-in state is cleared on Engine.Reset.
 */
using System.IO;
using UnityEngine;

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Error;	// null on success

	public FBResult(string error)
	{
		Error = error;
	}
}

public static class FB
{
	private static bool m_isLoggedIn;

	static FB()
	{
		Engine.Resetting += () => m_isLoggedIn = false;
	}

	public static bool IsLoggedIn
	{
		get { return m_isLoggedIn; }
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		m_isLoggedIn = true;
		callback(new FBResult(null));
	}

	public static void Feed(string linkName, string linkDescription, string picture, FacebookDelegate callback)
	{
		if(!m_isLoggedIn)
		{
			callback(new FBResult("not logged in"));
			return;
		}
		File.AppendAllText(Path.Combine(Application.persistentDataPath, "facebook_feed.txt"),
			linkName + "\t" + picture + "\t" + linkDescription.Replace("\n", "\\n") + "\n");
		callback(new FBResult(null));
	}
}
