/*
 * Round-trips charts through ViewController's static save and load. One song with one note must
 * come back field for field, and a file of another serialized type must make LoadNodeData throw.
 * The archive that SaveData writes must be readable by the LoadData coroutine.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

/* Note data saved and loaded back, a foreign type refused, the archive written and read. */
public class NodeDataTests : GameTest
{
	[Fact]
	public void SavedChartsLoadBack()
	{
		s_nodeInfo node = new s_nodeInfo { time_num = 3200, time = "00:03:20", node_type = 2, node_no = 1, pos_no = 4, speed = 1.5f, pushTime = 0.25f, nodeAlpha = 2 };
		ViewController.SaveNodeData(new[] { new s_musicList { global_id = "201_001_00012", music_id = "101_001_00001", music_name = "Wind", m_nodeList = new[] { node } } });

		s_musicList[] back = ViewController.LoadNodeData();

		s_musicList song = Assert.Single(back);
		Assert.Equal(("201_001_00012", "101_001_00001", "Wind"), (song.global_id, song.music_id, song.music_name));
		s_nodeInfo n = Assert.Single(song.m_nodeList);
		Assert.Equal((3200L, "00:03:20", 2, 1, 4, 1.5f, 0.25f, 2), (n.time_num, n.time, n.node_type, n.node_no, n.pos_no, n.speed, n.pushTime, n.nodeAlpha));
	}

	[Fact]
	public void ForeignTypeInNodeDataIsRefused()
	{
		using(FileStream file = File.Create(Path.Combine(m_dataPath, "nodeData.dat")))
		{
#pragma warning disable SYSLIB0011
			new BinaryFormatter().Serialize(file, new List<string> { "not a chart" });
#pragma warning restore SYSLIB0011
		}

		Assert.Throws<SerializationException>(() => ViewController.LoadNodeData());
	}

	[Fact]
	public void ArchiveIsWrittenAndReadBack()
	{
		Engine.RegisterScene("Empty", () => new GameObject("Loader").AddComponent<ViewController>());
		Engine.LoadScene("Empty");
		Engine.Run(0.05);
		ViewController.SaveData();

		GameObject.Find("Loader").GetComponent<ViewController>().StartCoroutine(ViewController.LoadData());
		// The coroutine gets 0.2 s of frames to finish before its printed lines are checked.
		// Carriage returns are dropped so the match holds with either line ending.
		Engine.Run(0.2);

		Assert.Contains("File is\n", Output.Replace("\r", ""));
		Assert.Contains("text datas", Output);
	}
}
