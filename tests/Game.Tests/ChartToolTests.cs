/*
 * Drives the NodeMode chart tool through Host commands, then reads back the text files it writes
 * to the save folder. Each test clicks a song or types into boxes, presses Space or a button, and
 * compares the time, speed or nodeAlpha values entry by entry.
 */
using System.IO;
using System.Linq;
using Xunit;

/* The chart tool records note times with Space, quantizes them and shifts node ranges. */
public class ChartToolTests : GameTest
{
	/// <summary>
	/// Gives, in file order, the text after "key:" on each line that starts with it. A missing file
	/// throws instead of giving an empty array.
	/// </summary>
	private string[] Lines(string file, string key)
	{
		return File.ReadAllLines(Path.Combine(m_dataPath, file + ".txt")).Where(l => l.StartsWith(key + ":")).Select(l => l.Substring(key.Length + 1)).ToArray();
	}

	[Fact]
	public void SpaceRecordsNoteTimesIntoTheChart()
	{
		Start("NodeMode");
		string counting = Do("click UIRoot/PlayListWindow/Grid/Song0", "screen");
		// Three seconds let the countdown run out, so both Spaces land just after 3 s and the
		// third entry keeps 00:05:60.
		Do("wait 3", "key Space", "key Space");
		string shown = Do("click UIRoot/Btn_Save", "screen");
		Do("quit");

		Assert.Contains("UIRoot/Count [game_play_start3]", counting);
		Assert.DoesNotContain("PlayListWindow", counting);
		Assert.Contains("UIRoot/NodeCount: 2", shown);
		string[] times = Lines("NodeModeSave_Travel of Wind", "time");
		Assert.All(times.Take(2), t => Assert.StartsWith("00:03:", t));
		Assert.Equal("00:05:60", times[2]);
		Assert.Equal(times, Lines("nodeData_once", "time"));
	}

	[Fact]
	public void SpaceBeyondTheChartsLengthRecordsNoMore()
	{
		Start("NodeMode");
		Do("click UIRoot/PlayListWindow/Grid/Song0", "wait 3", "key Space", "key Space", "key Space", "key Space");

		Assert.DoesNotContain("IndexOutOfRangeException", Output);
		Assert.Contains("UIRoot/NodeCount: 3", Do("screen"));
	}

	[Fact]
	public void QuantizeMovesEachTimeOntoTheGridFromThreeSeconds()
	{
		Start("NodeMode");
		// The expected times fit a grid counted from 3 s, with a step of 60000 / BPM / 2 ms for
		// Quantize8 and 60000 / BPM / 4 ms for Quantize16; at 120 BPM the Quantize8 step is 250
		// ms.
		Do("type UIRoot/Bpm 120", "click UIRoot/Btn_Quantize8");
		Assert.Equal(new[] { "00:05:00", "00:05:00", "00:05:50" }, Lines("nodeData_quantize", "time"));

		Do("type UIRoot/NoLeft 6", "type UIRoot/Bpm 100", "click UIRoot/Btn_Quantize16");
		Assert.Equal(new[] { "00:04:05", "00:04:35", "00:04:65" }, Lines("nodeData_quantize", "time").Where((t, i) => i % 4 == 0));
		Assert.Equal("music_name:Waltz in My Mind", File.ReadLines(Path.Combine(m_dataPath, "nodeData_quantize.txt")).ElementAt(2));

		// A BPM that leaves a fraction of a millisecond: the grid keeps it, far along the song too.
		Do("type UIRoot/NoLeft 3", "type UIRoot/Bpm 130", "click UIRoot/Btn_Quantize8");
		// At 130 BPM the step is about 230.77 ms, and 57 steps from 3 s reach 16153.8 ms, shown as
		// 00:16:15; whole 231 ms steps would reach 16167 ms instead.
		Assert.Equal("00:16:15", Lines("nodeData_quantize", "time").Last());
		Do("type UIRoot/NoLeft 4", "click UIRoot/Btn_Quantize16");
		Assert.Equal("00:17:07", Lines("nodeData_quantize", "time").Last());
	}

	[Fact]
	public void GoShiftsJustTheNodeRangeAndSavesUnderTheSongsName()
	{
		Start("NodeMode");
		Do("type UIRoot/NoRight 3", "type UIRoot/Start", "type UIRoot/End 27", "type UIRoot/Time -300", "type UIRoot/Alpha 2", "click UIRoot/Btn_Go");
		Assert.Contains("FormatException", Output);
		Do("type UIRoot/Start 26", "click UIRoot/Btn_Go");

		string[] times = Lines("Holding You in My Bosom", "time"), alphas = Lines("Holding You in My Bosom", "nodeAlpha");
		// Entries 26 and 27, counted from zero, carry the typed alpha 2, while entries 25 and 28
		// and the first entry keep their values.
		Assert.Equal(new[] { "00:09:50", "00:09:20", "00:13:80", "00:16:10" }, times.Skip(25));
		Assert.Equal(new[] { "1", "2", "2", "1" }, alphas.Skip(25));
		Assert.Equal("00:07:10", times[0]);

		// Go again with the Time box back at its placeholder changes the speed alone.
		Do("type UIRoot/Time Time", "type UIRoot/Speed 2", "click UIRoot/Btn_Go");
		Assert.Equal(times, Lines("Holding You in My Bosom", "time"));
		Assert.Equal(new[] { "2", "2" }, Lines("Holding You in My Bosom", "speed").Skip(26).Take(2));
	}

	[Fact]
	public void GoWithEndZeroRunsToTheLastNodeAndKeepsUntypedValues()
	{
		Start("NodeMode");
		Do("type UIRoot/Start 1", "type UIRoot/Speed 3", "click UIRoot/Btn_Go");

		string file = "Travel of Wind";
		Assert.Equal(new[] { "00:05:10", "00:05:10", "00:05:60" }, Lines(file, "time"));
		Assert.Equal(new[] { "2", "3", "3" }, Lines(file, "speed"));
		Assert.Equal(new[] { "1", "1", "1" }, Lines(file, "nodeAlpha"));
	}
}
