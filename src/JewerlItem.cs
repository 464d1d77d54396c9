/*
 * Binds one user jewel record to a list-row UI on the same GameObject, showing its icon and count
 * and hiding the selection rim.
 */
using UnityEngine;

public class JewerlItem : MonoBehaviour {

    private jewlistitem ui;
    private Card2pb.UserJewel Userjew;

    public jewlistitem jew_ui
    {
        get { return ui; }
        set { ui = value; }
    }

    public Card2pb.UserJewel userjew
    {
        get { return Userjew; }
        set { Userjew = value; }
    }

    public int JewNum;

    /// <summary>
    /// Assigns ui here, so jew_ui is null until this runs.
    /// </summary>
    public void InitItem(Card2pb.UserJewel jew)
    {
        ui = gameObject.GetComponent<jewlistitem>();
        Userjew = jew;
        // Takes a copy of number at init and does not track later changes to jew.
        JewNum = jew.number;
        Icons i = Icons.Get(ui.pgo_item_object);
        RewardInfo rw = new RewardInfo(jew);
        i.Init(rw);
        ui.label_currentnum.text = rw.HasNum.ToString();
        ui.sprite_sel_rim.gameObject.SetActive(false);
    }
}
