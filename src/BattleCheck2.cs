/*
 * Produces salted MD5 hex digests of strings or JSON-serialized objects and compares values
 * against them, setting a sticky flag when a comparison fails. A single component, created on
 * demand on its own GameObject, keeps the hash of the battle data passed to HashBattleInfo;
 * SendVerify later sends that hash and the flag to the server.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using System;

public class BattleCheck2 : MonoBehaviour
{
    private string strBattleinfo = "battleInfo@";
    private string hBattleInfo = string.Empty;
    private string strBattleCardData = "battleCardData@";
    private string strValueK = "ValueK@";

    private bool h = false;
    

    public string BattleInfoHash
    {
        get { return hBattleInfo; }
    }

    public bool H
    {
        get { return h; }
    }

    private static BattleCheck2 instatnce = null;
    public static BattleCheck2 Instance
    {
        get
        {
            if (instatnce == null)
            {
                GameObject temp = new GameObject("BattleCheck2");
                instatnce = temp.AddComponent<BattleCheck2>();
            }
            return instatnce;
        }
    }

    public static void DestroyMe()
    {
        if (instatnce != null)
        {
            UnityEngine.Object.Destroy(instatnce.gameObject);
            instatnce = null;
        }
    }

    private static Action<Card2pb.PublicResponse> aza = null;

    //md5给内容加信息
    public static string m(string content, string k)
    {
        string strB = content + k;
        byte[] strBytes = Encoding.UTF8.GetBytes(strB);
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] b = md5.ComputeHash(strBytes);
        StringBuilder sb = new StringBuilder();
        foreach (byte bb in b)
        {
            string s = System.Convert.ToString(bb, 16);
            s = s.PadLeft(2, '0');
            sb.Append(s);
        }
        string str = sb.ToString();
        str = str.PadLeft(32, '0');
        return str;
    }

    /// <summary>
    /// LitJson and Unity's JsonUtility may serialize the same object differently, so only hashes
    /// made by the same method should be compared.
    /// </summary>
    public static string HashProto<T>(T t, string k)
    {
        string str = LitJson.JsonMapper.ToJson(t);
        return m(str, k);
    }

    public static string HashJson<T>(T t, string k)
    {
        string str = JsonUtility.ToJson(t);
        return m(str, k);
    }

    public void HashBattleInfo(Card2pb.BattleCardsPropertyResponse battleinfo)
    {
        hBattleInfo = HashProto<Card2pb.BattleCardsPropertyResponse>(battleinfo, strBattleinfo);
    }

    public string HashBattleCardData(BattleCardData battlecarddata)
    {
        return "1";
    }

    public string HashValue(string valuetext)
    {
        return m(valuetext, strValueK);
    }

    /// <summary>
    /// A mismatch sets h, which nothing here resets, so one failure stays reported for the life of
    /// this instance.
    /// </summary>
    public bool Compare(string h1, string h2)
    {
        if (h1 != h2)
        {
            h = true;
            Debug.LogError("Bad1! It is hacked!");
            return false;
        }
        else
        {
            return true;
        }
    }

    public bool Compare(BattleCardData bc1, BattleCardData bc2)
    {
        bool bSame = bc1.CheckEverything(bc2);
        if (!bSame)
        {
            h = true;
            Debug.LogError("Bad2! It is hacked!");
            return false;
        }
        else
        {
            return true;
        }
    }

    public void SendVerify(string type)
    {
        Card2pb.BattleCheckRequest req = new Card2pb.BattleCheckRequest();
        req.enemy_session = Instance.BattleInfoHash;
        req.type = type;
        // story_id carries the failure flag: 1 after any failed comparison and 0 otherwise.
        req.story_id = BattleCheck2.Instance.H ? 1 : 0;
        // The response is ignored; one no-op callback is made once and reused.
        if(aza == null)
        {
            aza = (Card2pb.PublicResponse res) =>
            {
                return;
            };
        }
        WWWRequestHelper.SendSecurityRequest<Card2pb.BattleCheckRequest, Card2pb.PublicResponse>(WWWURL.cheatValidation, req, aza,"1");
    }
    
}
