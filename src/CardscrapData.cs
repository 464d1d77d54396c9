using Card2pb;
using UnityEngine;

/// <summary>
/// Hero fragments as one item of the combine list: the player's fragments, their card, how many
/// are still unchosen, and the item's objects.
/// </summary>
public class CardscrapData
{
	public UserCardScrap usercardscrap;
	public Card card;
	public int number;
	public string Cardscrapname = string.Empty;
	public GameObject buttonObject;
	public Icons icon;
	public GameObject mark;
	public GameObject hint;

	public void DisableMark()
	{
		if (mark != null)
		{
			mark.SetActive(false);
		}
	}
}
