/*
 * Holds four item slots, numbered 0 to 3, and two labels for score_reward_item.
 */
using UnityEngine;

public class score_reward_item : MonoBehaviour
{
    public GameObject pgo_item0;
    public GameObject pgo_item1;
    public GameObject pgo_item2;
    public GameObject pgo_item3;
    public UILabel label_finish;
    public UILabel label_score;
}
