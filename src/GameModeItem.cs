/*
 * Shows one game-mode entry. setItem fills its sprite, name and button target, ResetItem shows or
 * hides children 1 and 2, setprice and setModeStar fill the price and star labels, and Update
 * rescales the entry every frame by its offset from a shared center transform. Every part is found
 * by child index, so the child order must stay as it is, and center must be set before the first
 * Update.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameModeItem : MonoBehaviour {
    public int index;
    /// <summary>
    /// 0 hides children 1 and 2, 1 shows only child 1, 2 shows both.
    /// </summary>
    public int state = 2;

    UI2DSprite image;
    UILabel label;

    public Transform center;

    public long price = 2500;

    UILabel labelprice;
    //Khởi tạo giá trị
    void Awake() {
        // setItem uses these cached references, so it must run after Awake.
        image = transform.GetChild(0).GetComponent<UI2DSprite>();
        label = transform.GetChild(0).GetChild(0).GetComponent<UILabel>();
    }

    void Start() {

    }
    /// <summary>
    /// The icon moves further left as the price gains digits: 2500 puts it at x -125, 25000 at
    /// -137, 250000 at -154.
    /// </summary>
    public void setprice() {
        labelprice = transform.GetChild(2).GetChild(0).GetComponent<UILabel>();
        labelprice.text = price.ToString();
        //Change icon XU co position bang nhau
        if (price < 10000) {
            transform.GetChild(2).GetChild(0).GetChild(0).transform.localPosition = new Vector3(-125, 0, 0);
        } else if (price < 100000) {
            transform.GetChild(2).GetChild(0).GetChild(0).transform.localPosition = new Vector3(-137, 0, 0);
        } else {
            transform.GetChild(2).GetChild(0).GetChild(0).transform.localPosition = new Vector3(-154, 0, 0);
        }
    }

    // Update is called once per frame
    void Update() {
        setSizeAndCenter();
    }

    // Set up cho moi icon mode
    public void setItem(int index, Sprite spr, string modeName, GameObject script, int state, Transform center) {
        this.index = index;
        image.sprite2D = spr;
        //setname cua mode
        label.text = modeName;
        //ButtonMessage gửi lời nhắn cho gameobject script
        GetComponent<UIButtonMessage>().target = script;
        this.center = center;
        ResetItem(state);
    }
    /// <summary>
    /// Each map counts for three stars, and a negative CheckStarMap result counts as zero, so stars
    /// 3, 2, -1 and 0 show "5/12"; an empty list shows "0/0".
    /// </summary>
    public void setModeStar(List<MapData> listMap, Player player) {
        int num = 0;
        int total = 0;

        for (int i = 0; i < listMap.Count; i++) {
            int star = player.CheckStarMap(listMap[i].mapID);
            if (star < 0) {
                star = 0;
            }
            num += star;
            total += 3;
        }
        //Set up text cho sao cua mode
        transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<UILabel>().text = num + "/" + total;
    }

    public void ResetItem(int state) {
        this.state = state;
        //Nhung mode ma active thi true gameobject.
        switch (this.state) {
            case 0:
                transform.GetChild(1).gameObject.SetActive(false);
                transform.GetChild(2).gameObject.SetActive(false);
                break;
            case 1:
                transform.GetChild(1).gameObject.SetActive(true);
                transform.GetChild(2).gameObject.SetActive(false);
                break;
            case 2:
                transform.GetChild(1).gameObject.SetActive(true);
                transform.GetChild(2).gameObject.SetActive(true);
                break;
            // Any other state is still stored, but both children stay as they were.
            default:
                break;
        }
    }

    private void setSizeAndCenter() {
        // Distan local x giữa item và center
        float posX = Mathf.Abs(transform.localPosition.x + center.localPosition.x);
        float scaleFloatValue = 0.5f;
        // Scale falls linearly from 1 at 0 to 0.5 at 512: posX 256 gives 1 - 256/1024 = 0.75.
        // Beyond 512 it holds at 0.5, so there is no jump.
        if (posX <= 512) {
            scaleFloatValue = 1 - (posX / 1024);
        } else {
            scaleFloatValue = 0.5f;
        }
        //Scale hien tai cua image
        image.transform.localScale = Vector3.one * scaleFloatValue;
        // The overlay children take the image's scale so they shrink with it.
        transform.GetChild(1).localScale = Vector3.one * scaleFloatValue;
        transform.GetChild(2).localScale = Vector3.one * scaleFloatValue;
    }
}
