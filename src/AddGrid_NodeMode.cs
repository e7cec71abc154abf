/*
 * Builds one menu entry per song for the practice mode. It reads the song list from the
 * NodeController_NodeMode on the object tagged NodeController and clones the entry prefab under
 * this grid. Each entry gets the song's name and its list index in MusicStartButton_NodeMode, and
 * the grid is then relaid out.
 */
using UnityEngine;

public class AddGrid_NodeMode : MonoBehaviour {
    public GameObject prfSongs;


    void Start() {
        InitItem();
    }

    void Update() {
    }

    private void InitItem() {

        GameObject nodeController = GameObject.FindWithTag("NodeController");
        NodeController_NodeMode nc = nodeController.GetComponent("NodeController_NodeMode") as NodeController_NodeMode;

        s_musicList[] musicList = nc.m_musicList;
        for (int i = 0; i < musicList.Length; i++) {

            GameObject songs = (GameObject)Instantiate(prfSongs, new Vector3(0f, 0f, 0f), Quaternion.identity);
            songs.transform.parent = this.transform;
            songs.transform.name = "Song" + i;
            songs.transform.localPosition = new Vector3(0f, 0f, 0f);
            songs.transform.localScale = new Vector3(1f, 1f, 1f);
            UILabel label = songs.transform.FindChild("LabelTitle").GetComponent("UILabel") as UILabel;
            label.text = musicList[i].music_name;
            MusicStartButton_NodeMode msb = songs.GetComponent("MusicStartButton_NodeMode") as MusicStartButton_NodeMode;
            // The stored index is i, the song's position in m_musicList, so the third song gets 2.
            msb.m_index = i;
        }

        // All entries were placed at the grid origin, so this call is what spreads them into the
        // grid layout.
        this.gameObject.GetComponent<UIGrid>().Reposition();
    }

   
}
