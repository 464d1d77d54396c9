/// <summary>
/// A node of the asset bundle dependency tree (ModelTree): a bundle name and the bundle it hangs
/// from; the root has no parent.
/// </summary>
public class Node
{
    public string Name;
    public Node Parent;

    public Node(string name, Node parent)
    {
        Name = name;
        Parent = parent;
    }
}
