/// <summary>
/// Attach this script to an object you want to be able to drag.
/// </summary>

public class DragCardObject : UIDragObject
{

}
