// Stand-in for ToolGood.Words' BaseSearchEx: the tables of the keyword automaton that
// WordsSearchEx walks. The transition of state s on char code c lives at slot _next[s] + c and is
// valid when _key[slot] == c; _check[slot] > 0 marks that a keyword ends there. Nothing in the game
// loads keywords into it, so its tables stay empty and no text contains a keyword.

namespace ToolGood.Words.internals
{
	public class BaseSearchEx
	{
		protected ushort[] _dict = new ushort[char.MaxValue + 1];
		protected int[] _next = new int[1];
		protected ushort[] _key = new ushort[1];
		protected int[] _check = new int[1];
	}
}
