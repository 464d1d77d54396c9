/*
 * Builds outgoing server calls. A protobuf message is turned into text, optionally AES-encrypted,
 * and packed into either a POST WWWForm or a GET query string, together with session, game id,
 * version, guide data, a retry mark and a nonce. The finished URL and form go to
 * WWWManager.CreateRequest. The generic SendRequest2 overloads wrap the caller's callback so the
 * response proto is parsed from the JPParser, logged when DebugLevelInfo is on, and passed on;
 * they can also show a TStateNetworkWaiting screen. Config.Get().UseGet decides GET or POST per
 * call.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using ProtoBuf;
using System.Security.Cryptography.X509Certificates;
using System;

public class WWWRequestHelper : MonoBehaviour {

    /// <summary>
    /// Shared key and IV for AESEncrypt; every call uses the same pair.
    /// </summary>
    private static byte[] AESKeyBuf = System.Text.Encoding.UTF8.GetBytes("AES_KEY_PLACEHOLDER_32_BYTES____");
    private static byte[] AESIVBuf = System.Text.Encoding.UTF8.GetBytes("AES_IV_16_BYTES_");
    public const string head_param = "param";
    public const string head_vRequest = "vRequest";
    public const string head_session = "session";
    public const string head_language = "language";
    public const string head_ver = "cVer";
    public const string head_guide = "guide";
    public const string head_delay = "delay";
    public const string head_gameid = "gameid";
    public const string head_mark = "retry_mark";
    public const string head_md = "ml";
    public const string BATTLETYPE_STORY = "story";

    const string mlkey = "HASH_SALT_PLACEHOLDER";

    // this transfer guide data to a base64 string
    static string GuideDataToBase64() {
        if (GuideManager.Share == null) {
            return string.Empty;
        }
        string jsondata = GuideManager.Share.GetSaveData2Post();
        if (string.IsNullOrEmpty(jsondata)) {
            return string.Empty;
        }
        byte[] buffer = System.Text.UTF8Encoding.UTF8.GetBytes(jsondata);
        return Convert.ToBase64String(buffer);
    }

    protected static WWWForm EncodeMessage(string jprototxt) {
        WWWForm form = new WWWForm();

        // The param field holds the Base64 ciphertext when UseEncrypt is on, otherwise the plain
        // proto text.
        var jp = Config.Get().UseEncrypt ? AESEncrypt(jprototxt) : jprototxt;

        form.AddField(head_param, jp);
        form.AddField(head_vRequest, string.Empty);
        form.AddField(head_session, GameRuntimeData.Session);
        form.AddField(head_language, string.Empty);
        form.AddField(head_delay, 0);

        
        if (Config.Get().UseCompressResponse) {
            // Compression and encryption flags are sent as 1 only when the matching Config options
            // are on.
            form.AddField(head_use_compress, 1);
        }
        if (Config.Get().UseEncrypt) {
            form.AddField(head_use_encrypt, 1);
        }

        string version = Config.Get().Version;
        // The version field is left out for the Development build label.
        if (version != "Development") {
            form.AddField(head_ver, version);
        }

        form.AddField(head_gameid, Config.Get().GameID);

        string guideBase64 = GuideDataToBase64();
        if (!string.IsNullOrEmpty(guideBase64)) {
            form.AddField(head_guide, guideBase64);
        }

        // Concatenates the MyTime value with the current UTC millisecond without padding, e.g.
        // 1000 and 7 give "10007".
        string mark = MyTime.ConvertDateTimeToUnixTime(DateTime.Now) + DateTime.UtcNow.Millisecond.ToString();
        form.AddField(head_mark, mark);
        if (Config.Get().UseEncrypt) {
            form.AddField(head_use_encrypt, 1);
        }

        var _nonce = CreateNonce();
        form.AddField(head_nonce, _nonce);
        return form;
    }

    public static string CreateNonce() {
        TimeSpan t;
        // Milliseconds since DateTime.MinValue. Only the last six digits are kept, e.g.
        // 63812345678912 gives "678912"; a shorter value is kept whole.
        t = DateTime.Now.Subtract(DateTime.MinValue);
        string strRand = Guid.NewGuid().ToString("N").Substring(0, 6);
        string strTime = ((long)t.TotalMilliseconds).ToString().Length > 6 ? ((long)t.TotalMilliseconds).ToString().Substring(((long)t.TotalMilliseconds).ToString().Length - 6) : ((long)t.TotalMilliseconds).ToString();

        // The result is uid, then the six time digits, then six hex characters of a new GUID.
        var _nonce = string.Format("{0}{1}{2}", GameRuntimeData.uid, strTime, strRand);
        return _nonce;
    }
    private static string AESEncrypt(string encry) {
        byte[] Key = AESKeyBuf;
        byte[] Iv = AESIVBuf;
        byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(encry);
        string result = null;
        //Rijndael有ECB, CBC or CFB mode，并且有默认值CBC，并且可以选择mode
        RijndaelManaged rDel = new RijndaelManaged();
        // The default padding is PKCS7. Any exception is swallowed and null is returned.
        try {
            using (MemoryStream msEncrypt = new MemoryStream()) { // Create a MemoryStream.
                // Create a CryptoStream using the MemoryStream 
                // and the passed key and initialization vector (IV).
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, rDel.CreateEncryptor(Key, Iv), CryptoStreamMode.Write)) {
                    // Write the byte array to the crypto stream and flush it.
                    csEncrypt.Write(toEncryptArray, 0, toEncryptArray.Length);
                    csEncrypt.FlushFinalBlock();
                    // Get an array of bytes from the MemoryStream that holds the encrypted data.
                    byte[] ret = msEncrypt.ToArray();
                    result = Convert.ToBase64String(ret);

                }
            }
        } catch (Exception) {
        }
        // Clear releases the key material held by the Rijndael object once the ciphertext has been
        // taken.
        rDel.Clear();
        return result;
    }

    /// <summary>
    /// Appends to url starting with '?', so url must not already carry a query string.
    /// </summary>
    protected static void EncodeMessageForGet(ref string url, string jprototxt) {
        StringBuilder p = new StringBuilder();

        // append data
        p.Append("?").Append(head_param).Append('=').Append(Config.Get().UseEncrypt ? AESEncrypt(jprototxt) : jprototxt);
        p.Append('&').Append(head_vRequest).Append('=').Append(string.Empty);
        p.Append('&').Append(head_session).Append('=').Append(GameRuntimeData.Session);
        p.Append('&').Append(head_language).Append('=').Append(string.Empty);
        // Unlike the POST form, which always sends delay 0, the GET version sends
        // Config.Get().Delay. It also adds lang, the nonce, and optional sociaty and debug flags.
        p.Append('&').Append(head_delay).Append('=').Append(Config.Get().Delay);
        p.Append('&').Append(head_mark).Append('=').Append(MyTime.ConvertDateTimeToUnixTime(DateTime.Now) + DateTime.UtcNow.Millisecond.ToString());

        if (Config.Get().Version != "Development") {
            p.Append('&').Append(head_ver).Append('=').Append(Config.Get().Version);
        }

        p.Append('&').Append(head_gameid).Append('=').Append(Config.Get().GameID);

        if (Config.Get().UseCompressResponse) {
            p.Append('&').Append(head_use_compress).Append("=1");
        }


        string guideBase64 = GuideDataToBase64();
        if (!string.IsNullOrEmpty(guideBase64)) {
            p.Append('&').Append(head_guide).Append('=').Append(guideBase64);
        }
        if (Config.Get().UseEncrypt) {
            p.Append('&').Append(head_use_encrypt).Append("=1");
        }
        p.Append('&').Append("lang=").Append(Config.Get().Language.ToString());

        p.Append('&').Append(head_nonce).Append("=").Append(CreateNonce());

        // need_sociaty_info=1 is sent only when the user is in a sociaty (id above 0) but no
        // leaguer info has been loaded yet.
        if (GameRuntimeData.GameUserInfo != null && GameRuntimeData.GameUserInfo.userInfo != null && GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0) {
            if (GameRuntimeData.GameUserInfo.sociatyLeaguerInfo == null || GameRuntimeData.GameUserInfo.sociatyLeaguerInfo.Count == 0) {
                p.Append('&').Append("need_sociaty_info").Append("=1");
            }
        }
        if (Config.Get().RemoteDebugServer) {
            p.Append("&").Append("XDEBUG_SESSION_START=1");
        }

        // assemble url
        url += p.ToString();
    }

    /// <summary>
    /// Same as EncodeMessage plus the ml field, a hash over the session, the PvP opponent's user id
    /// and the result string.
    /// </summary>
    protected static WWWForm EncodeMessage2(string jprototxt, string result) {
        WWWForm form = EncodeMessage(jprototxt);
        string mdHash = Hash(GameRuntimeData.Session, BattleStatus.pvpUserData.user_id, result);
        form.AddField(head_md, mdHash);
        return form;
    }

    public static string Hash(string session, long pvpenemyid, string result) {
        string data = string.Empty;

        // The hash input is mlkey, result, session and the id, concatenated in that order with no
        // separators.
        data = mlkey + result + session + pvpenemyid;
        byte[] plaintBytes = System.Text.Encoding.UTF8.GetBytes(data);

        MD5 md5 = new MD5CryptoServiceProvider();

        byte[] hashb = md5.ComputeHash(plaintBytes);
        string hashs = string.Empty;

        foreach (byte b in hashb) {
            // Each byte becomes two lowercase hex digits, e.g. 10 gives "a", padded to "0a". The
            // 16 MD5 bytes always give 32 characters, so the final PadLeft changes nothing.
            string t = System.Convert.ToString(b, 16);
            t = t.PadLeft(2, '0');
            hashs = hashs + t;
        }

        hashs = hashs.PadLeft(32, '0');

        return hashs;
    }

    public static string hash(int value, long salt) {
        string data = string.Empty;

        // value and salt are added as longs before hashing, e.g. 5 and 100 hash the text "105".
        data = (value + salt).ToString();
        byte[] plaintBytes = System.Text.Encoding.UTF8.GetBytes(data);

        MD5 md5 = new MD5CryptoServiceProvider();

        byte[] hashb = md5.ComputeHash(plaintBytes);
        string hashs = string.Empty;

        foreach (byte b in hashb) {
            string t = System.Convert.ToString(b, 16);
            t = t.PadLeft(2, '0');
            hashs = hashs + t;
        }

        hashs = hashs.PadLeft(32, '0');

        return hashs;
    }

    /// <summary>
    /// Sends the request.
    /// </summary>
    public static WWWRequest SendRequest(string url, string jprototxt, System.Action<JPParser> action,
    	bool responsejson = true ){
        if (Config.Get().DebugLevelInfo) {
            // The log strips WWWURL.addr by length, so url is expected to start with that address.
            Logger.Out("request: " + url.Substring(WWWURL.addr.Length), LogLevel.DEBUG);
        }

        WWWForm form = null;

        if (Config.Get().UseGet) {
            EncodeMessageForGet(ref url, jprototxt);
        } else {
            form = EncodeMessage(jprototxt);
        }

        // CreateRequest can return null when the session has expired for a personal URL.
        return WWWManager.CreateRequest(url, form, action, responsejson);
    }

    public static WWWRequest SendRequest2<Request, Response>(
        string url, 
        Request request, 
        System.Action<Response> action, 
        bool showWaiting = true,
        bool showErrorBox = true,
        float timeOut = WWWRequest.TIME_OUT_DEFAULT
   	) where Request : IExtensible where Response : IExtensible {
        // Serializes the request with GenericHelper.ProtoToString before encoding, so GET and POST
        // carry the same text.
        string jprototxt = GenericHelper.ProtoToString<Request>(request);
        WWWForm form = null;


        if (Config.Get().UseGet) {
            EncodeMessageForGet(ref url, jprototxt);
        } else {
            form = EncodeMessage(jprototxt);
        }

        // Debug logging writes the request as JSON plus the final URL, which already includes the
        // GET query when UseGet is on.
        if (Config.Get().DebugLevelInfo) {
            string jsonstr = LitJson.JsonMapper.ToJson(request);
            string l_log = jsonstr + "\n" + url;
            var log = typeof(Request);
            Logger.Out(log, LogLevel.INFO, l_log, "00FFEA");
        }

        WWWRequest wwwRequest = WWWManager.CreateRequest(
             url,
             form,
             delegate(JPParser parser) {
                 // Runs inside WWWRequest.DoCallback; an exception here becomes a CallbackError
                 // shown by WWWManager.
                 Response r = parser.GetCurrentProto<Response>();

                 if (Config.Get().DebugLevelInfo) {
                     string info = LitJson.JsonMapper.ToJson(r);
                     Logger.Out(typeof(Response), LogLevel.INFO, info, "DB15AA");
                 }

                 if (action != null) {
                     action(r);
                 }
             },
             true,
             showErrorBox, timeOut
             );

        // TStateNetworkWaiting.Create receives the request, and WWWManager destroys the waiting
        // instance on shown server errors.
        if (showWaiting) {
            TStateNetworkWaiting state = TStateNetworkWaiting.Create(wwwRequest);
        }

        return wwwRequest;
    }

    /// <summary>
    /// Variant for calls whose response body is not needed: the callback gets no arguments, and the
    /// default time-out is always used.
    /// </summary>
    public static WWWRequest SendRequest2<Request>(
        string url,
        Request request,
        System.Action action,
        bool showWaiting = true,
        bool showErrorBox = true) where Request : IExtensible {
        string jprototxt = GenericHelper.ProtoToString<Request>(request);
        WWWForm form = null;


        if (Config.Get().UseGet) {
            EncodeMessageForGet(ref url, jprototxt);
        } else {
            form = EncodeMessage(jprototxt);
        }

        if (Config.Get().DebugLevelInfo) {
            string jsonstr = LitJson.JsonMapper.ToJson(request);
            string l_log = jsonstr + "\n" + url;
            var log = typeof(Request);
            Logger.Out(log, LogLevel.INFO, l_log, "00FFEA");
        }

        WWWRequest wwwRequest = WWWManager.CreateRequest(
             url,
             form,
             delegate(JPParser parser) {
                 if (action != null) {
                     action();
                 }
             },
             true,
             showErrorBox
             );

        if (showWaiting) {
            TStateNetworkWaiting state = TStateNetworkWaiting.Create(wwwRequest);
        }

        return wwwRequest;
    }

    /// <summary>
    /// Variant without a request body: the proto text is empty, so only the standard fields are
    /// sent.
    /// </summary>
    public static WWWRequest SendRequest2<Response>(
        string url,
        System.Action<Response> action,
        bool showWaiting = true,
        bool showErrorBox = true,
        float timeOut = WWWRequest.TIME_OUT_DEFAULT
    ) where Response : IExtensible {
        WWWForm form = null;


        if (Config.Get().UseGet) {
            EncodeMessageForGet(ref url, string.Empty);
        } else {
            // POST still sends the full standard form, with an empty param field.
            form = EncodeMessage(string.Empty);
        }
        if (Config.Get().DebugLevelInfo) {
            Logger.Out(typeof(WWWRequest), LogLevel.INFO, url, "00FFEA");
            string nameofAPI = url;

            int i1 = url.IndexOf("Card2");
            int i2 = url.IndexOf("?");

            if (i1 > 0 && i2 > 0) {
                nameofAPI = url.Substring(i1, i2 - i1);
            }

            
        }

        WWWRequest wwwRequest = WWWManager.CreateRequest(
             url,
             form,
             delegate(JPParser parser) {
                 Response r = parser.GetCurrentProto<Response>();

                 if (Config.Get().DebugLevelInfo) {
                     string info = LitJson.JsonMapper.ToJson(r);
                     Logger.Out(typeof(Response), LogLevel.INFO, info, "DB15AA");
                 }
                 if (action != null) {
                     action(r);
                 }
             },
             true,
             showErrorBox,
             timeOut
             );

        if (showWaiting) {
            TStateNetworkWaiting state = TStateNetworkWaiting.Create(wwwRequest);
        }

        return wwwRequest;
    }

    public static WWWRequest SendSecurityRequest<Request, Responce>(string url, Request request, System.Action<Responce> action, string result)
        where Request : IExtensible where Responce : IExtensible {

        string jprototxt = GenericHelper.ProtoToString<Request>(request);
        WWWForm form = null;

        if (Config.Get().UseGet) {
            EncodeMessageForGet(ref url, jprototxt);
            // With GET the ml hash is appended to the query string already built; with POST,
            // EncodeMessage2 adds it.
            url += string.Format("&{0}={1}", head_md, Hash(GameRuntimeData.Session, BattleStatus.pvpUserData.user_id, result));
        } else {
            form = EncodeMessage2(jprototxt, result);
        }

        if (Config.Get().DebugLevelInfo) {
            string jsonstr = LitJson.JsonMapper.ToJson(request);
            string l_log = jsonstr + "\n" + url;
            var type = typeof(Request);
            Logger.Out(type, LogLevel.INFO, l_log, "00FFEA");
        }

        // Uses the CreateRequest defaults: JSON response expected, error box shown, default
        // time-out, and no waiting screen.
        return WWWManager.CreateRequest(url, form,
            delegate(JPParser parser) {
                Responce r = parser.GetCurrentProto<Responce>();
                if (Config.Get().DebugLevelInfo) {
                    Logger.Out(typeof(Responce), LogLevel.INFO, LitJson.JsonMapper.ToJson(r), "DB15AA");
                }
                if (action != null) {
                    action(r);
                }
            });
    }

    /// <summary>
    /// Always posts a form, whatever UseGet says, and attaches data as a binary field. Error boxes
    /// are off, so failures show no dialog.
    /// </summary>
    public static WWWRequest SendBattleCheckInfo<Request, Response>(string url, Request request, System.Action<Response> action, byte[] data)
        where Response : IExtensible {
        string jprototxt = GenericHelper.ProtoToString<Request>(request);
        jprototxt = Config.Get().UseEncrypt ? AESEncrypt(jprototxt) : jprototxt;

        WWWForm form = EncodeMessage(jprototxt);
        form.AddBinaryData(head_battle_check, data);

        if (Config.Get().DebugLevelInfo) {
            Logger.Out(typeof(Request), LogLevel.INFO, LitJson.JsonMapper.ToJson(request), "00FFEA");
        }

        WWWRequest r = WWWManager.CreateRequest(url, form,
            delegate(JPParser parser) {
                Response res = parser.GetCurrentProto<Response>();
                if (Config.Get().DebugLevelInfo) {
                    Logger.Out(typeof(Response), LogLevel.INFO, LitJson.JsonMapper.ToJson(res), "DB15AA");
                }
                if (action != null) {
                    action(res);
                }
            }, true/*response*/, false
        /*showerrorbox*/
            );
        return r;
    }

    private const string head_battle_check = "battle_check_info";
    private const string head_use_compress = "use_compress_response";
    private const string head_use_encrypt = "use_encrypt";
    private const string head_nonce = "nonce";
}
