/*
 * Works on Initializer's static data. LoadAllData builds defaults when no gameData.json exists,
 * SaveAllData writes what a later load restores, and a component in a bare scene applies a song
 * result only when it beats the stored one.
 */
using System.IO;
using UnityEngine;
using Xunit;

/* The game's data as Initializer keeps it: loading, saving and the best-score rules. */
public class InitializerTests : GameTest
{
	[Fact]
	public void DefaultDataLoadsOnFirstStartAndWhatWasSavedLoadsBack()
	{
		Assert.True(Initializer.LoadAllData());
		Assert.Equal(10, Initializer.m_updateChar.Length);
		Assert.Equal("255_001_00001", Initializer.m_nowConcertID);
		Assert.False(File.Exists(Path.Combine(m_dataPath, "gameData.json")));

		Initializer.m_updateChar[2].updateMusic[4].bestScore = 4321;
		Initializer.m_updateChar[2].shareMusicComp[1] = true;
		Initializer.m_nowSyncValue = -200;
		Initializer.m_nowConcertID = "255_001_00002";
		Initializer.SaveAllData();
		// Clearing the fields first shows that the values checked below come from the file.
		Initializer.m_updateChar = null;
		Initializer.m_nowSyncValue = 0;

		Assert.True(Initializer.LoadAllData());
		Assert.Equal(4321, Initializer.m_updateChar[2].updateMusic[4].bestScore);
		Assert.True(Initializer.m_updateChar[2].shareMusicComp[1]);
		Assert.Equal(-200, Initializer.m_nowSyncValue);
		Assert.Equal("255_001_00002", Initializer.m_nowConcertID);
	}

	[Fact]
	public void OnlyABetterResultUpdatesTheSongAndItsCharacter()
	{
		Engine.RegisterScene("Empty", () => new GameObject("Init").AddComponent<Initializer>());
		Engine.LoadScene("Empty");
		Initializer init = GameObject.Find("Init").GetComponent<Initializer>();
		CharUpdateData coco = Initializer.m_updateChar[0];
		MusicUpdateData song = init.FindMusicUpdateDataByGlobalID("200_001_00001", "100_001_00001");

		Assert.True(init.UpdateMusicDataByGlobalID("100_001_00001", 0.9f, 5000, 3));
		Assert.Equal((5000, 3, 0.9f), (song.bestScore, song.nowRank, song.nowComplete));
		// A song complete of 0.9 appears as 0.3 in the character's first song slot and as 0.1
		// overall, a third and a ninth of it.
		Assert.Equal(0.3f, coco.eachMusicComplete[0], 3);
		Assert.Equal(0.1f, coco.nowComplete, 3);
		Assert.Equal(5000, init.FindPreviousBestScoreByGlobalID("100_001_00001"));

		// A lower score and rank return false and leave both the song and the character as they
		// were.
		Assert.False(init.UpdateMusicDataByGlobalID("100_001_00001", 0.5f, 100, 1));
		Assert.Equal((5000, 3, 0.9f), (song.bestScore, song.nowRank, song.nowComplete));
		Assert.Equal(0.1f, coco.nowComplete, 3);
	}
}
