/*
 * Fills one boss entry of a challenge list and starts the fight from it. Init takes a story stage
 * and challenge counts, then writes the name, level and difficulty labels. It also loads the boss
 * picture from the stage's enemy rows and shows the first two reward items. Init must run before
 * the fight button is pressed, since it wires OnMatch and stores the stage and the remaining count
 * that OnMatch reads.
 */
using UnityEngine;

public class LawChaosBossItem : MonoBehaviour
{
    private lawchaosboss itemUI = null;
    private GameObject[] rewardGOs = null;
    private Card2pb.StoryStage mStoryStage = null;
    private long mChallengeTimes = 0;
    private long mChallengeTotalTimes = 0;

    public void Init(Card2pb.StoryStage currentStage, long challengeTimes, long challengeTotalTimes)
    {
        this.itemUI = gameObject.GetComponent<lawchaosboss>();
        // The two gift slots are filled in this order from the first two reward entries below.
        this.rewardGOs = new GameObject[] {itemUI.pgo_giftitem_1, itemUI.pgo_giftitem_2};
        this.mChallengeTimes = challengeTimes;
        this.mChallengeTotalTimes = challengeTotalTimes;

        if (itemUI != null && currentStage != null)
        {
            this.mStoryStage = currentStage;

            itemUI.label_bossname.text = string.Format(MLString.lawchaosbattleScore, MLExtension.name(currentStage), currentStage.lockstars);
            itemUI.label_bosslevel.text = currentStage.locklevel.ToString();
            // Difficulty values 1 to 3 each pick their own label; any other value, such as 0 or 4,
            // falls back to the level 1 label.
            if (currentStage.difficulty == 1)
            {
                itemUI.label_difficulty.text = MLString.lawchaosbattlediff1;
            }
            else if (currentStage.difficulty == 2)
            {
                itemUI.label_difficulty.text = MLString.lawchaosbattlediff2;
            }
            else if (currentStage.difficulty == 3)
            {
                itemUI.label_difficulty.text = MLString.lawchaosbattlediff3;
            }
            else
            {
                itemUI.label_difficulty.text = MLString.lawchaosbattlediff1;
            }

            GenericHelper.NGUIOnClickSound(itemUI.btn_fight.gameObject, OnMatch, string.Empty);

            string bossImagePath = null;
            // Collects the enemy rows of this stage; the loop takes the image of the first boss
            // enemy that has one, skipping enemies that are not found or have no image.
            var story_enemy = GameInfoDatabase.info_story.storyEnemy.FindAll(x => (x.story_id == currentStage.id));
            if (story_enemy != null)
            {
                foreach (var foo in story_enemy)
                {
                    int enemyid = foo.enemy_id;

                    // boss
                    Card2pb.Enemy enemy = GameInfoDatabase.FindEnemy(enemyid);
                    if (enemy == null) { continue; }
                    if (string.IsNullOrEmpty(enemy.image)) { continue; }
                    if ( (enemy.is_boss == 1) && string.IsNullOrEmpty(bossImagePath) )
                    {
                        bossImagePath = enemy.image;
                        break;
                    }
                }
            }
            // When no boss image is found, the icon texture is left as it was.
            if (string.IsNullOrEmpty(bossImagePath) == false)
            {
                GameObject bossGO = GenericHelper.FindChildByName(this.gameObject, "boss");
                if (bossGO != null)
                {
                    GameObject iconGO = GenericHelper.FindChildByName(bossGO, "icon");
                    if (iconGO != null)
                    {
                        UITexture iconTextrue = iconGO.GetComponent<UITexture>();
                        if (iconTextrue != null)
                        {
                            iconTextrue.mainTexture = ResManager.LoadTexture(bossImagePath);
                        }
                    }
                }
            }

            // 盒子奖励
            var boxList = GameInfoDatabase.FindReward(currentStage.boss_reward_id);
            // Rewards are shown only when at least two entries exist; with three or more, only the
            // first two appear, and with fewer, both slots keep their previous content.
            if( boxList.Count >= 2 )
            {
                for(int i = 0; i < rewardGOs.Length; i++ )
                {
                    Icons iconScript = Icons.Get(rewardGOs[i]);
                    iconScript.Init(boxList[i]);
                    iconScript.ShowObjectNum();
                }
            }
        }
    }

    private void OnMatch(GameObject go)
    {
        // A remaining count of zero or below blocks the fight and only shows a warning.
        if (mChallengeTimes <= 0)
        {
            FloatTextBox.Create(MLString.lawchaosbattlewarning);
            return;
        }

        StateLawChaosBattle.share.ToGetTeamFriend(mStoryStage);
    }
}
