/*
 * Holds every guide group and the next group id to hand out, which starts at 1.
 */
using System.Collections.Generic;

public class GuideConfig
{
    public int NextGroupID = 1;

    public List<GuideGroupData> GroupDatas = new List<GuideGroupData>();
    
}
