// Stand-in for ToolGood.Words' BaseSearchEx: the keyword automaton that WordsSearchEx walks.
// Each state has its own base offset; the transition of state s on char code c lives at slot
// _next[s] + c and is valid when _key[slot] == c; _next[slot] is then the target state's base
// offset and _check[slot] > 0 marks that a keyword ends there. Transitions already include the
// failure links (Aho-Corasick), except those back to the root, which the walker retries itself.
using System.Collections.Generic;

namespace ToolGood.Words.internals
{
	public class BaseSearchEx
	{
		protected ushort[] _dict = new ushort[char.MaxValue + 1];
		protected int[] _next = new int[1];
		protected ushort[] _key = new ushort[1];
		protected int[] _check = new int[1];

		class Node
		{
			public Dictionary<ushort, Node> Children = new Dictionary<ushort, Node>();
			public Dictionary<ushort, Node> Moves;
			public Node Fail;
			public bool End;
			public int Base;
		}

		public virtual void SetKeywords(ICollection<string> keywords)
		{
			_dict = new ushort[char.MaxValue + 1];
			ushort codes = 0;
			Node root = new Node();
			foreach (string word in keywords)
			{
				if (string.IsNullOrEmpty(word))
					continue;
				Node node = root;
				foreach (char ch in word)
				{
					if (_dict[ch] == 0)
						_dict[ch] = ++codes;
					Node child;
					if (!node.Children.TryGetValue(_dict[ch], out child))
						node.Children[_dict[ch]] = child = new Node();
					node = child;
				}
				node.End = true;
			}

			// Breadth first: failure links, inherited word ends and the full move table.
			List<Node> order = new List<Node>();
			Queue<Node> queue = new Queue<Node>();
			root.Moves = root.Children;
			queue.Enqueue(root);
			while (queue.Count > 0)
			{
				Node node = queue.Dequeue();
				order.Add(node);
				foreach (KeyValuePair<ushort, Node> pair in node.Children)
				{
					Node child = pair.Value;
					Node f = node.Fail;
					while (f != null && !f.Children.ContainsKey(pair.Key))
						f = f.Fail;
					child.Fail = f == null ? root : f.Children[pair.Key];
					child.End |= child.Fail.End;
					child.Moves = new Dictionary<ushort, Node>(child.Children);
					foreach (KeyValuePair<ushort, Node> move in child.Fail.Moves)
						if (!child.Moves.ContainsKey(move.Key))
							child.Moves[move.Key] = move.Value;
					queue.Enqueue(child);
				}
			}

			// Every state gets a base offset of its own, with free slots for all its moves.
			HashSet<int> usedBases = new HashSet<int>();
			HashSet<int> usedSlots = new HashSet<int> { 0 };
			int size = 1;
			foreach (Node node in order)
			{
				int b = 0;
				while (usedBases.Contains(b) || !Fits(b, node.Moves.Keys, usedSlots))
					b++;
				node.Base = b;
				usedBases.Add(b);
				foreach (ushort c in node.Moves.Keys)
					usedSlots.Add(b + c);
				if (b + codes + 1 > size)
					size = b + codes + 1;
			}

			_next = new int[size];
			_key = new ushort[size];
			_check = new int[size];
			_next[0] = root.Base;
			foreach (Node node in order)
			{
				foreach (KeyValuePair<ushort, Node> move in node.Moves)
				{
					int slot = node.Base + move.Key;
					_key[slot] = move.Key;
					_next[slot] = move.Value.Base;
					_check[slot] = move.Value.End ? 1 : 0;
				}
			}
		}

		static bool Fits(int b, IEnumerable<ushort> codes, HashSet<int> usedSlots)
		{
			foreach (ushort c in codes)
				if (usedSlots.Contains(b + c))
					return false;
			return true;
		}
	}
}
