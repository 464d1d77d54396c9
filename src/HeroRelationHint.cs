using System.Collections.Generic;
using System.Text;

/// <summary>
/// Tells which heroes have relations the player has not looked at yet: a relation counts once all
/// of its heroes are owned, and a hero's count is marked seen when its relation tab is opened.
/// The seen counts are kept in the user settings.
/// </summary>
public class HeroRelationHint
{
    private const string SettingKey = "viewedrelation";
    private static HeroRelationHint mInstance;

    private readonly Dictionary<long, int> mViewed = new Dictionary<long, int>();

    public static HeroRelationHint Get()
    {
        if (mInstance == null)
        {
            mInstance = new HeroRelationHint();
            mInstance.LoadViewedRelation();
        }
        return mInstance;
    }

    /// <summary>
    /// Reads the seen counts ("cardId:count;...") of the current user.
    /// </summary>
    public void LoadViewedRelation()
    {
        mViewed.Clear();
        string saved = UserSetting.getCurUserSetting().getAttr(SettingKey, string.Empty);
        if (string.IsNullOrEmpty(saved))
        {
            return;
        }
        foreach (string entry in saved.Split(';'))
        {
            string[] pair = entry.Split(':');
            long cardId;
            int count;
            if (pair.Length == 2 && long.TryParse(pair[0], out cardId) && int.TryParse(pair[1], out count))
            {
                mViewed[cardId] = count;
            }
        }
    }

    public bool HasNewRelation(long cardId)
    {
        int viewed;
        mViewed.TryGetValue(cardId, out viewed);
        return ActiveCount(cardId) > viewed;
    }

    public void ViewRelation(long cardId)
    {
        mViewed[cardId] = ActiveCount(cardId);
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<long, int> kv in mViewed)
        {
            if (sb.Length > 0)
            {
                sb.Append(';');
            }
            sb.Append(kv.Key).Append(':').Append(kv.Value);
        }
        UserSetting.getCurUserSetting().setAttr(SettingKey, sb.ToString(), string.Empty);
    }

    private static int ActiveCount(long cardId)
    {
        CardsRelationInfo cri = GameInfoDatabase.FindRelationInfo((int)cardId);
        if (cri == null)
        {
            return 0;
        }
        int count = 0;
        foreach (RelationInfo info in cri.GetRelationInfos())
        {
            bool all = true;
            for (int i = 0; i < 4; i++)
            {
                int id = info.GetCardId(i);
                if (id > 0 && GameRuntimeData.FindUserCardWithCardID(id) == null)
                {
                    all = false;
                    break;
                }
            }
            if (all)
            {
                count++;
            }
        }
        return count;
    }
}
