/*
 * Keeps a local folder of files in step with a server copy. Start reads a local version string and
 * a file-to-MD5 dictionary, then downloads the server version. Only when the versions differ does
 * it fetch the server dictionary. It then deletes local files the server no longer lists and
 * downloads new or changed files one at a time through chained coroutines. UpdateLocal writes the
 * new version and dictionary. g_finishCheck becomes true on every path that ends the check, so
 * other code can poll it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class VersionDictionary : MonoBehaviour
{

    /// <summary>
    /// File names from the dictionaries are appended straight to these, so both need a trailing
    /// slash.
    /// </summary>
    public static string g_localPath = "E:/Card2AB/";
    public static string g_serverURL = "file://E:/Card2AC/";
    protected static VersionDictionary m_share;
    public bool g_finishCheck;
    public VersionDictionary()
    {
        // Set in the constructor, so share points at the most recently constructed instance.
        m_share = this;
        g_finishCheck = false;
    }
    public static VersionDictionary share
    {
        get
        {
            return m_share;
        }
    }
    void Awake()
    {
        // Survives scene loads, so chained downloads can finish.
        UnityEngine.Object.DontDestroyOnLoad(this);
    }

    private const string m_vtVersion = "vt.version.txt";
    private const string m_vtDictionary = "vt.dictionary.txt";
    private string m_localVersion;
    private string m_serverVersion;
    private Dictionary<string, string> m_localDictionary;
    private Dictionary<string, string> m_serverDictionary;
    private List<string> m_needDownload;
    private List<string> m_needClear;
    private bool m_dlErrorHappend;

    void Start()
    {
        byte[] _input = null;
        // This value means no known version: ParseVersionFile returns it for empty input, and the
        // server check treats it as nothing to update.
        m_localVersion = "000000";
        m_serverVersion = "000000";
        m_localDictionary = new Dictionary<string, string>();
        m_serverDictionary = new Dictionary<string, string>();
        m_needDownload = new List<string>();
        m_needClear = new List<string>();
        m_dlErrorHappend = false;

        // A missing or unreadable local file only logs a warning and leaves the defaults, so every
        // server file then counts as new.
        if (System.IO.File.Exists(g_localPath + m_vtVersion))
        {
            try
            {
                _input = System.IO.File.ReadAllBytes(g_localPath + m_vtVersion);
                m_localVersion = ParseVersionFile(_input);
            }
            catch (Exception ex)
            {
                Debug.LogWarning(ex.Message);
            }
        }

        if (System.IO.File.Exists(g_localPath + m_vtDictionary))
        {
            try
            {
                _input = System.IO.File.ReadAllBytes(g_localPath + m_vtDictionary);
                ParseDictionaryFile(_input, m_localDictionary);
            }
            catch (Exception ex)
            {
                Debug.LogWarning(ex.Message);
            }
        }

        StartCoroutine(DownLoad(g_serverURL + m_vtVersion,
        delegate (WWW server_version)
        {
            m_serverVersion = ParseVersionFile(server_version.bytes);

            // Matching versions skip the dictionary download and end the check at once.
            if (m_serverVersion != "000000" && m_localVersion != m_serverVersion)
            {
                StartCoroutine(DownLoad(g_serverURL + m_vtDictionary,
                delegate (WWW server_dictionary)
                {
                    ParseDictionaryFile(server_dictionary.bytes, m_serverDictionary);
                    // Stopping here on an empty server dictionary means nothing is deleted when
                    // that download brings back no entries.
                    if (m_serverDictionary.Count == 0)
                    {
                        Debug.LogWarning("cannot get server dictionary");
                        g_finishCheck = true;
                        return;
                    }
                    // The compare fills both lists; clearing runs before downloading, and the
                    // download chain ends in UpdateLocal.
                    CompareDictionary();
                    UpdateClear();
                    UpdateDownload();
                }));
            }
            else
            {
                g_finishCheck = true;
            }
        }));
    }

    private string ParseVersionFile(byte[] input)
    {
        if (input == null || input.Length == 0)
        {
            return "000000";
        }

        // The version is the text before the first ';', matching the "version;\n" form UpdateLocal
        // writes. Input without ';' makes Substring throw, which Start catches for the local file.
        string _line = new string(Encoding.Default.GetChars(input));
        return _line.Substring(0, _line.IndexOf(';'));
    }

    private void ParseDictionaryFile(byte[] input, Dictionary<string, string> dict)
    {
        if (input == null || input.Length == 0)
        {
            return;
        }

        string _line = new string(Encoding.Default.GetChars(input));
        // Each line has the form name:md5; lines that do not split into exactly two parts, such as
        // a trailing blank line, are skipped. A repeated name throws from Dictionary.Add.
        string[] _lines = _line.Split('\n');
        foreach (string subline in _lines)
        {
            string[] pair = subline.Split(':');
            if (pair != null && pair.Length == 2)
            {
                dict.Add(pair[0], pair[1]);
            }
        }
    }

    private void CompareDictionary()
    {
        // A server entry is queued for download when it is absent locally or its MD5 differs,
        // compared ignoring case; local names absent from the server are queued for deletion.
        foreach (KeyValuePair<string, string> pair in m_serverDictionary)
        {
            string _filename = pair.Key;
            string _filemd5 = pair.Value;
            if (!m_localDictionary.ContainsKey(_filename))
            {
                m_needDownload.Add(_filename);
                continue;
            }

            string _local_md5;
            m_localDictionary.TryGetValue(_filename, out _local_md5);
            if (StringComparer.OrdinalIgnoreCase.Compare(_local_md5, _filemd5) != 0)
            {
                m_needDownload.Add(_filename);
                continue;
            }
        }
        foreach (KeyValuePair<string, string> pair in m_localDictionary)
        {
            string _filename = pair.Key;
            if (!m_serverDictionary.ContainsKey(pair.Key))
            {
                m_needClear.Add(_filename);
                continue;
            }
        }
    }

    private void UpdateClear()
    {
        foreach (string _filename in m_needClear)
        {
            // Names that resolve outside the local root are skipped with a warning instead of
            // deleted.
            if (!IsInsideLocalPath(_filename))
            {
                Debug.LogWarning("invalid file path : " + _filename);
                continue;
            }
            System.IO.File.Delete(g_localPath + _filename);
        }
        m_needClear.Clear();
    }

    /// <summary>
    /// Downloads one file per call, taking the first pending name; its callback calls this method
    /// again. Files therefore arrive in sequence, and UpdateLocal runs once, when the list is
    /// empty.
    /// </summary>
    private void UpdateDownload()
    {
        if (m_needDownload.Count == 0)
        {
            UpdateLocal();
            return;
        }

        string _filename = m_needDownload[0];
        m_needDownload.RemoveAt(0);

        if (!IsInsideLocalPath(_filename))
        {
            Debug.LogWarning("invalid file path : " + _filename);
            // A rejected name is dropped from the dictionary that gets saved, and the error flag
            // marks the version as incomplete.
            m_serverDictionary.Remove(_filename);
            m_dlErrorHappend = true;
            UpdateDownload();
            return;
        }

        StartCoroutine(DownLoad(g_serverURL + _filename,
        delegate (WWW server_file)
        {
            if (!(server_file.bytes == null || server_file.bytes.Length == 0))
            {
                string _serverMD5 = GetMD5HashFromBytes(server_file.bytes);
                string _newestMD5;
                m_serverDictionary.TryGetValue(_filename, out _newestMD5);
                // On a hash mismatch the file is still written, but the saved dictionary records
                // its actual hash. The next run then sees it differ from the server list and
                // fetches it again.
                if (StringComparer.OrdinalIgnoreCase.Compare(_serverMD5, _newestMD5) != 0)
                {
                    Debug.LogWarning("cannot get exact file : " + _filename);
                    m_serverDictionary[_filename] = _serverMD5;
                    m_dlErrorHappend = true;
                }
                Write2Local(_filename, server_file.bytes);
            }
            else
            {
                Debug.LogWarning("cannot get server file : " + _filename);
                // An empty download leaves the name out of the saved dictionary, so the next run
                // treats it as missing.
                m_serverDictionary.Remove(_filename);
                m_dlErrorHappend = true;
            }

            UpdateDownload();
        }));
    }

    private void UpdateLocal()
    {
        // Any error appends "FF" to the old local version, so it cannot match the server version
        // and the next Start repeats the check; for example, "000000" becomes "000000FF".
        if (m_dlErrorHappend == true)
        {
            m_localVersion += "FF";
        }
        else
        {
            m_localVersion = m_serverVersion;
        }


        StringBuilder _sb = new StringBuilder();
        _sb.Append(m_localVersion).Append(";\n");
        byte[] _output = new UTF8Encoding().GetBytes(_sb.ToString());
        Write2Local(m_vtVersion, _output);

        m_localDictionary.Clear();
        // The saved dictionary is the server's, including the adjustments made during downloads.
        m_localDictionary = m_serverDictionary;
        StringBuilder _sb2 = new StringBuilder();
        foreach (KeyValuePair<string, string> pair in m_localDictionary)
        {
            string _filename = pair.Key;
            string _filemd5 = pair.Value;
            _sb2.Append(_filename).Append(":").Append(_filemd5).Append("\n");
        }
        _output = new UTF8Encoding().GetBytes(_sb2.ToString());
        Write2Local(m_vtDictionary, _output);

        g_finishCheck = true;
    }

    private void Write2Local(string filename, byte[] data)
    {
        // A nested name such as "a/b/c.txt" creates the folder "a/b" under the root; a name
        // without a slash only makes sure the root exists. FileMode.Create overwrites any existing
        // file.
        if (filename.IndexOf('/') != -1)
        {
            string _dirpath = filename.Substring(0, filename.LastIndexOf('/'));
            if (!System.IO.Directory.Exists(g_localPath + _dirpath))
            {
                System.IO.Directory.CreateDirectory(g_localPath + _dirpath);
            }
        }
        else if (!string.IsNullOrEmpty(g_localPath) && !System.IO.Directory.Exists(g_localPath))
        {
            System.IO.Directory.CreateDirectory(g_localPath);
        }
        System.IO.FileStream stram = new System.IO.FileStream(g_localPath + filename, System.IO.FileMode.Create);
        stram.Write(data, 0, data.Length);
        stram.Flush();
        stram.Close();
    }

    private static bool IsInsideLocalPath(string filename)
    {
        // Both paths are made absolute, and the root gets a trailing separator so that a sibling
        // folder sharing its prefix fails the check. The length test also rejects a name that
        // resolves to the root itself.
        string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(g_localPath) ? "." : g_localPath);
        if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString()))
        {
            root += System.IO.Path.DirectorySeparatorChar;
        }
        string full = System.IO.Path.GetFullPath(g_localPath + filename);
        return full.StartsWith(root, StringComparison.Ordinal) && full.Length > root.Length;
    }

    private void CreateDir(string dirname)
    {
        if (System.IO.Directory.Exists(g_localPath + dirname))
        {
            return;
        }
        if (dirname.IndexOf('/') != -1)
        {
            string _dirpath = dirname.Substring(0, dirname.LastIndexOf('/'));
            CreateDir(_dirpath);
        }
    }

    /// <summary>
    /// Waits for the request, passes it to the callback and then disposes it, so callbacks must use
    /// the data before they return.
    /// </summary>
    private IEnumerator DownLoad(string url, HandleFinishDownload hanFinish)
    {
        WWW www = new WWW(url);
        yield return www;
        if (hanFinish != null)
        {
            hanFinish(www);
        }
        www.Dispose();
    }

    public delegate void HandleFinishDownload(WWW www);
    /// <summary>
    /// Produces a 32-character lowercase hex string; the callers compare it ignoring case.
    /// </summary>
    private static string GetMD5HashFromBytes(byte[] bs)
    {
        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] output = md5.ComputeHash(bs);
        StringBuilder sb = new StringBuilder();
        for (int j = 0; j < output.Length; j++)
        {
            sb.Append(output[j].ToString("x2"));
        }
        return sb.ToString();
    }
}
