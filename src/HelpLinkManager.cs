using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Navigation of the help pages (pages on the data server, under domain + "help/"). The page
/// shown and the pages it was reached from are kept, so the back key goes back page by page.
/// </summary>
public static class HelpLinkManager
{
	private static string sDomain = string.Empty;
	private static string sPage;
	private static string sTitle;
	private static readonly Stack<KeyValuePair<string, string>> sHistory = new Stack<KeyValuePair<string, string>>();

	public static void SetDomain(string domain)
	{
		sDomain = domain ?? string.Empty;
	}

	/// <summary>
	/// Shows the page; with keepHistory the page shown before is kept for the back key, otherwise
	/// the page starts a new history.
	/// </summary>
	public static void ToLink(string page, string title, bool keepHistory)
	{
		if (keepHistory && sPage != null)
		{
			sHistory.Push(new KeyValuePair<string, string>(sPage, sTitle));
		}
		else if (!keepHistory)
		{
			sHistory.Clear();
		}
		Show(page, title);
	}

	private static void Show(string page, string title)
	{
		sPage = page;
		sTitle = title;
		Debug.Log("help page " + sDomain + "help/" + page + (string.IsNullOrEmpty(title) ? string.Empty : " (" + title + ")"));
	}

	/// <summary>
	/// Goes back a page; false when there is none to go back to.
	/// </summary>
	public static bool OnBackkey()
	{
		if (sHistory.Count == 0)
		{
			sPage = null;
			return false;
		}
		KeyValuePair<string, string> back = sHistory.Pop();
		Show(back.Key, back.Value);
		return true;
	}
}
