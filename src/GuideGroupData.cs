/*
 * A guide group with its steps, level limit, cap and mutex group ids. Clone copies it under a new
 * id and renumbers the steps.
 */
using System.Collections.Generic;

public class GuideGroupData
{
    public int ID;
    public string Name;
    public string Note;
    public string GroupName = "New";
    public int Max;
    public int LimitLevel;
    public bool Obsolete;
    public int Seq;
    public List<int> Mutex;
    public List<GuideData> GuideDatas;

    public GuideGroupData()
    {
        Mutex = new List<int>();
        GuideDatas = new List<GuideData>();
    }

    public int NextGuideID()
    {
        // A step id is the group id times 100 plus the current step count, so group 3 holding 2
        // steps yields 302.
        return ID * 100 + GuideDatas.Count;
    }

    /// <summary>
    /// GroupName and Seq are not copied, so the clone keeps GroupName "New" and Seq 0. Each copied
    /// step gets the new group id and an id from NextGuideID taken before it is added, so for id 5
    /// the steps become 500, 501, 502.
    /// </summary>
    public GuideGroupData Clone(int id)
    {
        GuideGroupData gggd;
        GuideGroupData gd = new GuideGroupData();
        gd.ID = id;
        gd.Name = Name;
        gd.Note = Note;
        gd.Max = Max;
        gd.LimitLevel = LimitLevel;
        gd.Obsolete = Obsolete;
        gggd = gd;
        gggd.Mutex.AddRange(Mutex);

        for (int i = 0; i < GuideDatas.Count; i++)
        {
            GuideData dd = GuideDatas[i].Clone();
            dd.GroupID = id;
            dd.ID = gggd.NextGuideID();
            gggd.GuideDatas.Add(dd);
        }
        return gggd;
    }
}
