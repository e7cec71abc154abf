/*
 * Builds one menu entry per song. It reads the song list from the NodeController on the object
 * tagged NodeController and clones the entry prefab under this grid for each song. Each entry
 * shows the song's name and stores its list index in its MusicStartButton, then the UIGrid lays
 * the entries out.
 */
using UnityEngine;

public class AddGrid : MonoBehaviour {
    public GameObject prfSongs;
	// Use this for initialization
	void Start () {
        InitItem();
	}
	
	// Update is called once per frame
	void Update () {
	}

    private void InitItem() {

        GameObject nodeController = GameObject.FindWithTag("NodeController");
        NodeController nc = nodeController.GetComponent("NodeController") as NodeController;

        s_musicList[] musicList = nc.m_musicList;
        for (int i = 0; i < musicList.Length; i++) {

            GameObject songs = (GameObject)Instantiate(prfSongs, new Vector3(0f,0f,0f), Quaternion.identity);
            songs.transform.parent = this.transform;
            songs.transform.name = "Song" + i;
            // Reset after parenting, because a reparented clone keeps its world pose; every entry
            // sits at the grid origin until Reposition spreads them.
            songs.transform.localPosition = new Vector3(0f, 0f, 0f);
            songs.transform.localScale = new Vector3(1f, 1f, 1f);
            UILabel label = songs.transform.FindChild("LabelTitle").GetComponent("UILabel") as UILabel;
            label.text = musicList[i].music_name;
            MusicStartButton msb = songs.GetComponent("MusicStartButton") as MusicStartButton;
            msb.m_index = i;
        }

        this.gameObject.GetComponent<UIGrid>().Reposition();
    }
}
