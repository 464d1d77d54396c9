/*
 * Manual memory test driven by on-screen buttons. The first button instantiates a main-menu UI and
 * a chat panel under Root2D, fills a chat item with sample data and adds a copy to the grid. The
 * other buttons drop held references, destroy the chat panel and unload unused assets, and clear
 * references kept by UICamera. Log and Out collect text in a shared builder and print it as one
 * message.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class MemoryTest : MonoBehaviour 
{
    UITexture textureRef;
    GameObject gameObjectRef;
    UITexture[] textures;
    List<UITexture> texturesList;
    Dictionary<int, UITexture> texturesDic;

    public GameObject Root2D;

    GameObject prefab;
    GameObject go;
    GameObject go2;

    /// <summary>
    /// Static, so lines logged from any instance accumulate until Out prints them.
    /// </summary>
    static StringBuilder sb = new StringBuilder();
    public static void Log(string text)
    {
        sb.AppendLine(text);
    }

    public static void Out()
    {
        Debug.Log(sb.ToString());
        // Empties the builder so the next batch starts fresh.
        sb.Length = 0;
    }

	void OnGUI () {

        if (GUI.Button(new Rect(0, 0, 100, 100), "ref UITexture"))
        {
            prefab = Resources.Load("ui_new/ui_scene_main_menu") as GameObject;
            // go2 keeps the main menu; the unload button destroys only the chat panel in go.
            go2 = NGUITools.AddChild(Root2D, prefab);

            prefab = Resources.Load("panel_chat") as GameObject;
            go = NGUITools.AddChild(Root2D, prefab);

            GameObject scrollview = GenericHelper.FindChildByName(go, "scollview_chat");
            GameObject grid = GenericHelper.FindChildByName(scrollview, "Grid");
            GameObject item = GenericHelper.FindChildByName(scrollview, "chat", true);

            ChatItem.Get(item).Init(new Card2pb.ChatInfo
            {
                content = "aaaaa",
                nickname = "nickname",
                level = 100,
                head = "card3010_icon",
            });
            // AddChild instantiates a copy of item under grid; the original item stays where it
            // was.
            NGUITools.AddChild(grid, item);
        }

        if (GUI.Button(new Rect(200, 0, 100, 100), "clear ref"))
        {
            textureRef = null;
            gameObjectRef = null;
            if (textures != null)
                textures[0] = null;
            if (texturesList != null)
                texturesList = null;
        }

        if (GUI.Button(new Rect(300, 0, 100, 100), "unload"))
        {
            if (go != null)
            {
                GameObject.Destroy(go);
                go = null;
                // Dropping prefab as well lets UnloadUnusedAssets release the loaded prefab.
                prefab = null;
            }
            Resources.UnloadUnusedAssets();
        }

        if (GUI.Button(new Rect(400, 0, 100, 100), "Release DCs"))
        {
            // Resetting these static UICamera fields removes references they hold to UI objects.
            UICamera.lastHit = new RaycastHit();
            UICamera.hoveredObject = null;
        }
	}
}
