using UnityEngine;

public class LevelItem : MonoBehaviour {
    public int modeIndex;
    public int mapIndex;

    UILabel label;

    void Awake() {
        label = transform.GetChild(0).GetComponent<UILabel>();
    }

    // Set up the button of one level: its number, its stars, and the lock when star is -1
    public void setItem(int modeIndex, int mapIndex, GameObject script, int star) {
        this.modeIndex = modeIndex;
        this.mapIndex = mapIndex;
        label.text = (mapIndex + 1).ToString();
        //ButtonMessage sends its message to the gameobject script
        GetComponent<UIButtonMessage>().target = script;
        bool locked = star == -1;
        GetComponent<BoxCollider>().enabled = !locked;
        transform.GetChild(1).gameObject.SetActive(!locked);
        transform.GetChild(2).gameObject.SetActive(locked);
        for (int i = 0; i < transform.GetChild(1).childCount; i++) {
            transform.GetChild(1).GetChild(i).GetComponent<UISprite>().color = new Color(1, 1, 1, i < star ? 1 : 0.3f);
        }
    }
}
