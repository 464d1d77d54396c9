using UnityEngine;

/// <summary>
/// One hero of the crusade lineup panel: the hero's icon and what life it has left in this
/// crusade.
/// </summary>
public class CrusadeLineupItem : MonoBehaviour
{
    public static CrusadeLineupItem Get(GameObject go)
    {
        CrusadeLineupItem item = go.GetComponent<CrusadeLineupItem>();
        if (item == null)
        {
            item = go.AddComponent<CrusadeLineupItem>();
        }
        return item;
    }

    public void Init(Card2pb.Lineup lineup)
    {
        gameObject.SetActive(true);
        UserCardData card = GameRuntimeData.FindUserCard(lineup.id);
        if (card == null)
        {
            gameObject.SetActive(false);
            return;
        }
        Icons.Get(gameObject).Init(new RewardInfo(card));
        // The crusade keeps each hero's life between fights, as a percent.
        float hp = 100f;
        UserChallenge challenge = StateCrusade.share != null ? StateCrusade.share.GetCurDifficultyUserChallenge() : null;
        if (challenge != null && challenge.user_cards != null)
        {
            Card2pb.ChallengeCard mine = challenge.user_cards.Find(x => x.id == lineup.id);
            if (mine != null)
            {
                hp = mine.hp;
            }
        }
        Transform bar = transform.Find("slider_hp");
        UISlider slider = bar != null ? bar.GetComponent<UISlider>() : null;
        if (slider != null)
        {
            slider.value = Mathf.Clamp01(hp / 100f);
        }
        Transform dead = transform.Find("sprite_died");
        if (dead != null)
        {
            dead.gameObject.SetActive(hp <= 0f);
        }
    }
}
