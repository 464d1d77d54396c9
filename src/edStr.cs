/*
 * Loads a name-to-text table for the current language from a binary file and answers lookups by
 * name. CreateInst builds the instance and stores it in Inst; its constructor reads the debug flag
 * and loads the table at once. ReloadStrLib clears and reloads the table. GetStr never returns
 * null: a missing name or a null entry gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class edStr {
    private bool debugMode;
    public static edStr Inst;
    /// <summary>
    /// Keys are trimmed names; values are null when the file lists no language tables.
    /// </summary>
    private Dictionary<string, string> strdic;

    private edStr() {
        debugMode = Config.Get().DebugEdStr;
        strdic = new Dictionary<string, string>();
        ReloadStrLib();
    }

    /// <summary>
    /// 获得指定字符串，如果指定字符串不存在返回空字符串""
    /// </summary>
    /// <param name="strName"></param>
    /// <returns></returns>
    public string GetStr(string strName) {
        string retStr;
        if (!strdic.TryGetValue(strName, out retStr)) {
            Debug.LogWarning("Cannot get string by name : " + strName, null);
            return string.Empty;
        }
        if (retStr == null) {
            return string.Empty;
        }
        return retStr;
    }

 

    /// <summary>
    /// Each call replaces Inst with a newly loaded instance.
    /// </summary>
    public static edStr CreateInst() {
        Inst = new edStr();
        return Inst;
    }

    /// <summary>
    /// Clears first, so a failed load leaves the table empty or holding only the entries read
    /// before the failure.
    /// </summary>
    public bool ReloadStrLib() {
        strdic.Clear();
        return loadFromBin();
    }

    /// <summary>
    /// Tries the ml XML loader, then the second loader only if the first fails; returns false only
    /// when both fail.
    /// </summary>
    private bool loadFromXml() {
        string xmlFilename = "text_" + Config.Get().Language;
        // 首先尝试加载ml格式的文本
        if (!loadFromMlXml(xmlFilename)) {
            // 再尝试Strconvert2生成的文本
            if (!loadFromScXml()) {
                // 都失败了
                return false;
            }
        }
        return true;
    }

    private bool loadFromMlXml(string xmlFilename) {
        return false;
    }

    private bool loadFromScXml() {
        return false;
    }

    public static string GetFileName() {
        // With curLanguage X the file name is text_X.bin.
        string filename = string.Format("text_{0}.bin", BattleStatus.curLanguage);
        return filename;
    }

    //读取二进制字符表
    private bool loadFromBin() {
        string fullname = GetFileName();

        if (debugMode) Debug.Log("filename: " + fullname);

        var content = FileManager.Get().GetBytes(fullname);

        try {
            using (BinaryReader str =
                new BinaryReader(
                    new MemoryStream(content))) {
                // The header must be the four characters E, D, S and space; the || chain stops
                // reading at the first mismatch.
                if (str.ReadChar() != 'E' || str.ReadChar() != 'D' || str.ReadChar() != 'S'
                    || str.ReadChar() != ' ') {
                    Debug.LogError("illegal strlib file" + fullname, null);
                    return false;
                }
                // Next comes a ';'-separated list of table names with empty names dropped; its
                // count is how many texts follow each name.
                string tableIdentifier = str.ReadString();
                string[] tableNames = tableIdentifier.Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
                int tableCount = tableNames.Length;
                int curLangTable = 0;//bin目前支持一个语言表

                Int32 strCount = str.ReadInt32();
                // Each record is a name followed by one string per table. Only table 0 is kept,
                // and the others are read just to advance the stream. With tables "a;b", the
                // second text of each record is skipped.
                for (int i = 0; i < strCount; i++) {
                    string strName = str.ReadString();
                    string strText = null;
                    int iloop;
                    for (iloop = 0; iloop < tableCount; iloop++)//偷懒 只查当前语言表
                    {
                        if (curLangTable == iloop)
                            strText = str.ReadString();
                        else
                            str.ReadString();
                    }
                    string key = strName.Trim();
                    // Dictionary.Add throws on a repeated trimmed name; the catch then returns
                    // false and keeps the earlier entries.
                    strdic.Add(key, strText);
                }
                if (debugMode) Debug.Log("str count: " + strCount);
            }
        }
        catch (Exception) {
            // Any read error lands here, including a truncated file or null content.
            Debug.LogError("failed to parse strlib file" + fullname, null);
            return false;
        }
        return true;
    }
}
