/*
 * Reports whether any keyword from the prebuilt tables occurs in the text, walking it one
 * character at a time from the root state and returning on the first keyword end it reaches.
 */
using ToolGood.Words.internals;

namespace ToolGood.Words
{
	public class WordsSearchEx : BaseSearchEx
	{
		public bool ContainsAny(string text)
		{
			int num = 0;
			string text2 = text;
			for (int i = 0; i < text2.Length; i++)
			{
				char c = text2[i];
				// _dict turns each character into a code, and zero means the character is in no
				// keyword, so the walk goes back to the root state.
				char c2 = (char)this._dict[c];
				if (c2 == '\0')
				{
					num = 0;
				}
				else
				{
					// A move from state num on code c2 lands at _next[num] + c2 and counts only if
					// _key there equals c2; if it fails, the same character is tried again from
					// the root.
					int num2 = this._next[num] + c2;
					if (this._key[num2] == c2)
					{
						if (this._check[num2] > '\0')
						{
							return true;
						}
						num = num2;
					}
					else
					{
						num = 0;
						num2 = this._next[num] + c2;
						if (this._key[num2] == c2)
						{
							if (this._check[num2] > '\0')
							{
								return true;
							}
							num = num2;
						}
					}
				}
			}
			return false;
		}
	}
}
