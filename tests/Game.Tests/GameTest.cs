using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/* Starts each test on a fresh engine and save folder, and drives the game as the example does. */
public abstract class GameTest : IDisposable
{
	protected readonly string m_dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
	private readonly TextWriter m_console = Console.Out;
	private readonly StringWriter m_output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(m_output);
		Engine.Reset();
		Directory.CreateDirectory(m_dataPath);
		Engine.PersistentDataPath = m_dataPath;
		Initializer.m_updateChar = null;
		Initializer.m_nowSceneName = Initializer.m_nowPlayCharID = Initializer.m_nowPlayGlobalID = string.Empty;
		Initializer.m_nowPlayMusicID = Initializer.m_nowShareItem = string.Empty;
	}

	protected void Start(string scene)
	{
		Host.Start(scene, m_dataPath);
	}

	/* Runs the commands and gives what they printed. */
	protected string Do(params string[] commands)
	{
		m_output.GetStringBuilder().Clear();
		foreach(string command in commands) Host.Execute(command);
		return m_output.ToString();
	}

	protected string Output => m_output.ToString();

	public void Dispose()
	{
		Console.SetOut(m_console);
		Directory.Delete(m_dataPath, true);
	}
}
