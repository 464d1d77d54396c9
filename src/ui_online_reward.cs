/*
 * Keeps serialized collider, object, label and texture references for a panel, and on Awake sets
 * mltext_title from a fixed key when edStr.Inst is not null; LinkUI is empty.
 */
using DG.Tweening;
using UnityEngine;

public class ui_online_reward : MonoBehaviour
{
    public BoxCollider btn_back;
    public BoxCollider btn_getreward;
    public GameObject pgo_reward_1;
    public GameObject pgo_reward_2;
    public GameObject pgo_reward_3;
    public UILabel label_cooldown;
    public UILabel label_getreward;
    public UILabel mltext_title;
    public UITexture texture_title;
	private void Awake()
	{
        if (edStr.Inst == null)
            return;
        
        if (mltext_title)
        {
            mltext_title.text = edStr.Inst.GetStr("ui_online_reward_mltext_title");
        }
    }
    public void LinkUI()
    {

    }
}
