/// <summary>
/// One entry of the events list: which operation it shows, its kind, the panel that shows it and
/// whether it is the selected entry.
/// </summary>
public class HuodongInfo
{
    public int huodongID;
    public HuodongType huodongType;
    public HuodongUIType HuodongUiType;
    public bool isSelect;
}
