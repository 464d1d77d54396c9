using UnityEngine;

/// <summary>
/// The scrolling chat lines of the main menu and the guild mine screen; they run as the real-time
/// screens' RealChatScroll does.
/// </summary>
public class ChatScroll : RealChatScroll
{
    public static new ChatScroll Attach(GameObject go, int labelcnt = 3)
    {
        ChatScroll chat = go.GetComponent<ChatScroll>();
        if (chat == null)
        {
            chat = go.AddComponent<ChatScroll>();
        }
        labelcount = labelcnt;
        chat.Init();
        return chat;
    }
}
