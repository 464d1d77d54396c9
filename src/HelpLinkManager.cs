using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Navigation of the help pages (plain text pages on the data server, under domain + "help/"),
/// shown in the open help box's label_content. The page shown and the pages it was reached from
/// are kept, so the back key goes back page by page.
/// </summary>
public static class HelpLinkManager
{
	private static string sDomain = string.Empty;
	private static string sPage;
	private static string sTitle;
	// The text the last page put into the help box.
	private static string sShown;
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
		string url = sDomain + "help/" + page;
		Debug.Log("help page " + url + (string.IsNullOrEmpty(title) ? string.Empty : " (" + title + ")"));
		StateManager.share.StartCoroutine(Load(url, page));
	}

	/// <summary>
	/// Fetches the page and puts its text into the open help box, unless another page was asked for
	/// meanwhile or the box was opened with a text of its own (WidgetStateHelp.Create's helpText).
	/// </summary>
	private static IEnumerator Load(string url, string page)
	{
		WWW www = new WWW(url);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Logger.Out(typeof(HelpLinkManager), LogLevel.WARNING, "help page " + url + ": " + www.error);
			yield break;
		}
		if (page != sPage || WidgetStateHelp.share == null || WidgetStateHelp.share.uiroot == null)
		{
			yield break;
		}
		UILabel label = WidgetStateHelp.share.uiroot.GetComponent<ui_widget_userinfo_help>().label_content;
		if (string.IsNullOrEmpty(label.text) || label.text == sShown)
		{
			sShown = www.text.Trim();
			label.text = sShown;
		}
		www.Dispose();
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
