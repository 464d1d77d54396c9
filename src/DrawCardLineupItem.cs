/*
 * Shows one lineup entry: an icon, name and rate for a reward given by type and id. Load activates
 * the object and starts a coroutine that waits until the end of the frame, finds the three child
 * objects by name and fills them from a RewardInfo.
 */
using System.Collections;
using UnityEngine;

public class DrawCardLineupItem : MonoBehaviour
{
    [SerializeField]
    private GameObject iconObj;
    [SerializeField]
    private UILabel labelName;
    [SerializeField]
    private UILabel labelRate;

    private void Start()
    {
        iconObj = transform.Find("gadget_icon").gameObject;
        labelName = transform.Find("label_name_lineup").GetComponent<UILabel>();
        labelRate = transform.Find("label_rate").GetComponent<UILabel>();
    }

    private void Update()
    {

    }

    public void Load( int type, long itemId, float rate )
    {
        gameObject.SetActive(true);
        StartCoroutine(LoadAsync(type, itemId, rate));
    }
    private IEnumerator LoadAsync(int type, long itemId, float rate)
    {
        yield return new WaitForEndOfFrame();

        // The lookups are repeated here, so the fields are set even if Load runs before Start.
        iconObj = transform.Find("gadget_icon").gameObject;
        labelName = transform.Find("label_name_lineup").GetComponent<UILabel>();
        labelRate = transform.Find("label_rate").GetComponent<UILabel>();

        RewardInfo info = new RewardInfo();
        info.SetData((RewardType)type, itemId);
        Icons.Get(iconObj).Init(info);
        labelName.text = info.ObjectName;
        // The rate is shown with four decimals, for example 0.05 becomes "0.0500".
        labelRate.text = string.Format("{0:0.0000}", rate);
    }
}
