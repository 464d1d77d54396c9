using System.Collections.Generic;
using System.Text;

/// <summary>
/// Dependency tree of the model asset bundles, read from modeltree.bin: UTF-8 text, one bundle a
/// line, its name then (after a tab or space) the name of the bundle it depends on; a bundle with
/// none is a root. Init links the nodes.
/// </summary>
public class ModelTree
{
	private readonly List<KeyValuePair<string, string>> mEntries = new List<KeyValuePair<string, string>>();

	private readonly Dictionary<string, Node> mNodes = new Dictionary<string, Node>();

	/// <summary>
	/// False when the data holds no bundle.
	/// </summary>
	public bool Deserialize(byte[] data)
	{
		mEntries.Clear();
		string text = Encoding.UTF8.GetString(data);
		foreach (string raw in text.Split('\n'))
		{
			string[] parts = raw.Trim().Split(new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
			{
				continue;
			}
			mEntries.Add(new KeyValuePair<string, string>(parts[0], parts.Length > 1 ? parts[1] : null));
		}
		return mEntries.Count > 0;
	}

	public void Init()
	{
		mNodes.Clear();
		Dictionary<string, string> parents = new Dictionary<string, string>();
		foreach (KeyValuePair<string, string> entry in mEntries)
		{
			parents[entry.Key] = entry.Value;
		}
		foreach (string name in parents.Keys)
		{
			Link(name, parents, 0);
		}
	}

	private Node Link(string name, Dictionary<string, string> parents, int depth)
	{
		Node node;
		if (mNodes.TryGetValue(name, out node))
		{
			return node;
		}
		string parentName;
		Node parent = null;
		if (depth < parents.Count && parents.TryGetValue(name, out parentName) && parentName != null)
		{
			parent = Link(parentName, parents, depth + 1);
		}
		node = new Node(name, parent);
		mNodes[name] = node;
		return node;
	}

	public Node GetNode(string name)
	{
		Node node;
		return name != null && mNodes.TryGetValue(name, out node) ? node : null;
	}
}
