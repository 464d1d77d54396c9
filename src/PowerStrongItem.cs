/*
 * Binds one story stage to a power-list entry. InitItem caches the poweritem component on the same
 * GameObject and the stage, finds the stage's boss among its StoryEnemy records, shows that boss's
 * image, and hides the selection highlight. PowerUi and mStoryStage only expose the cached
 * references, which stay null until InitItem runs.
 */
using Card2pb;
using UnityEngine;

public class PowerStrongItem : MonoBehaviour
{
    private poweritem ui;
    private Card2pb.StoryStage mstorystage;

    public poweritem PowerUi
    {
        get
        {
            return ui;
        }
        set
        {
            ui = value;
        }
    }

    public Card2pb.StoryStage mStoryStage
    {
        get
        {
            return mstorystage;
        }
        set
        {
            mstorystage = value;
        }
    }

    public void InitItem(Card2pb.StoryStage storystage)
    {
        ui = base.gameObject.GetComponent<poweritem>();
        mstorystage = storystage;

        var ss = GameInfoDatabase.info_story.storyEnemy.FindAll((Card2pb.StoryEnemy x) => { return x.story_id == storystage.id; });

        // Starting from a fresh Enemy keeps the texture line reachable when no boss matches. With
        // several bosses, the last one in list order wins.
        var enemyinfo = new Card2pb.Enemy();
        foreach (var se in ss)
        {
            var temp = GameInfoDatabase.FindEnemy(se.enemy_id);
            if (temp.is_boss == 1)
            {
                enemyinfo = temp;
            }
        }

        ui.texture_powertype.mainTexture = ResManager.LoadTexture(enemyinfo.image);

        ui.pgo_selectedhilight.SetActive(false);
    }
}
