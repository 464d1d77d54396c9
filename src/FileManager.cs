using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

public class FileManager : MonoBehaviour
{
	public class TrustAllCertificatePolicy : System.Net.ICertificatePolicy
	{
		public bool CheckValidationResult(System.Net.ServicePoint sp, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Net.WebRequest req, int problem)
		{
			return problem == 0;
		}
	}

	private const string kIndexName = "index.bin";

	private const string kServerIndexName = "index_{0}.bin";

	private static FileManager instance;

	private List<DownloadInfo> downloadInfos;

	private FileIndex fileIndex;

	private string serverUri;

	private State state;

	private int targetFileSize;

	private int targetVersion;

	private Thread thread;

	public FileManager()
	{
	}

	public static FileManager Get()
	{
		if (instance == null)
		{
			GameObject gameObject = new GameObject("FileManager");
			instance = gameObject.AddComponent<FileManager>();
			instance.Init();
		}
		return instance;
	}

	private void Init()
	{
		DontDestroyOnLoad(this);
		System.Net.ServicePointManager.DefaultConnectionLimit = 200;
		debugMode = Config.Get().DebugFileManager;
		downloadInfos = new List<DownloadInfo>();
		ReadLocalIndex();
	}

	public void SetUri(string pkgAddr)
	{
		serverUri = string.Empty;
		serverUri = pkgAddr + "Android/";
		if (debugMode)
		{
			Logger.Out("serverUri: " + serverUri, LogLevel.DEBUG, null);
		}
	}

	public void ReloadLocalIndex()
	{
		ReadLocalIndex();
	}

	private void ReadLocalIndex()
	{
		FileIndex fi = null;
		string dataPath = GetDataPath(kIndexName);
		FileIndex fi2 = null;
		byte[] binary;
		if (System.IO.File.Exists(dataPath))
		{
			binary = System.IO.File.ReadAllBytes(dataPath);
			ReadIndex(binary, out fi2);
		}
		binary = null;
		binary = AndroidUtility.readAsset(kIndexName);
		ReadIndex(binary, out fi);
		if (fi2 != null && fi != null)
		{
			if (fi2.Version < fi.Version)
			{
				string rootPath = GetRootPath();
				if (System.IO.Directory.Exists(rootPath))
				{
					System.IO.Directory.Delete(rootPath, true);
				}
				fileIndex = fi;
			}
			else
			{
				fileIndex = fi2;
			}
		}
		else if (fi2 != null)
		{
			fileIndex = fi2;
		}
		else if (fi != null)
		{
			fileIndex = fi;
		}
		else
		{
			fileIndex = new FileIndex();
		}
	}

	private void MakeDictionary(Dictionary<string, FileRecord> fileInfos)
	{
		foreach (FileRecord fileRecord in fileIndex.FileInfos)
		{
			if (fileInfos.ContainsKey(fileRecord.Path))
			{
				Logger.Out(GetType(), LogLevel.ERROR, "duplicated file: " + fileRecord.Path, null);
			}
			else
			{
				fileInfos.Add(fileRecord.Path, fileRecord);
			}
		}
	}

	public int GetVersion()
	{
		if (fileIndex == null)
		{
			return 0;
		}
		if (debugMode)
		{
			Logger.Out("FileIndex.Version: " + fileIndex.Version, LogLevel.DEBUG, null);
		}
		return fileIndex.Version;
	}

	public void StartDownload()
	{
		state = State.DownloadFiles;
	}

	public void UpdateData(int version, int fileSize)
	{
		targetVersion = version;
		targetFileSize = fileSize;
		thread = new Thread(UpdateIndex);
		thread.Start();
	}

	private Queue<string> gameInfoQueue;

	public int GetGameInfoNum()
	{
		int num = 0;
		if (gameInfoQueue != null)
		{
			num = this.gameInfoQueue.Count;
		}
		return num;
	}

	private DecodeGameInfoDelegate decodeGameInfoDelegate;

	public void UpdateGameInfo(Queue<string> gameInfoQueue, DecodeGameInfoDelegate decodeGameInfoDelegate)
	{
		this.gameInfoQueue = gameInfoQueue;
		this.decodeGameInfoDelegate = decodeGameInfoDelegate;
		thread = new Thread(DownloadGameInfos);
		thread.Start();
	}

	private const int RETRY_MAX = 5;

	private int retry = RETRY_MAX;

	public int UpdateIndexError;

	private void DownloadGameInfos()
	{
		this.state = State.DownloadFiles;
		if (this.gameInfoQueue.Count == 0)
		{
			this.state = State.Done;
		}
		else
		{
			string text = this.gameInfoQueue.Dequeue();
			bool flag = false;
			while (true)
			{
				int num = this.downloadOneGameInfo(text);
				flag = (num > 0);
                if (!flag)
                {
                    break;
                }
				Debug.LogError("ErrorCode: " + num);
				if (this.retry >= 0)
				{
					Debug.LogError("Error retry count: " + this.retry);
					this.retry--;
				}
				else
				{
					this.state = State.DownloadFileError;
					while (this.state != State.DownloadFiles)
					{
						lock (this.locker)
						{
							if (this.state == State.Done)
							{
								this.retry = RETRY_MAX;
								return;
							}
							if (this.state == State.Skip)
							{
								this.retry = RETRY_MAX;
								break;
							}
						}
					}
				}
				if (this.state == State.Skip)
				{
					this.state = State.DownloadFiles;
					break;
				}
			}
			DownloadGameInfos();
		}
	}

    public void Skip()
	{
		this.state = State.Skip;
	}

	private bool debugMode = true;

	public FileManager.DownloadStats GetDownloadStats()
	{
		return this.downloadStats;
	}

	public FileManager.State GetState()
	{
		return this.state;
	}

	public void Stop()
	{
		this.state = State.Done;
		this.requestUrl = string.Empty;
		this.wwwBytes = null;
		this.wwwText = string.Empty;
		if (this.thread != null)
		{
			this.thread = null;
		}
		bool needReloadText = this.NeedReloadText;
		if (needReloadText)
		{
			edStr.Inst.ReloadStrLib();
		}
		bool needReloadSkill = this.NeedReloadSkill;
		if (needReloadSkill)
		{
			SkillConfigInfo.Share().LoadSkillConfig();
		}
	}

	private void UpdateIndex()
	{
		this.state = State.DownloadIndex;
		string dataPath = this.GetDataPath("newindex.bin");
		string uriString = this.serverUri + string.Format(FileManager.kServerIndexName, this.targetVersion);
		int num = this.downloadOneGameInfo(uriString, dataPath, this.targetFileSize);
        if (num == 0)
        {
			byte[] binary = this.GetBytes("newindex.bin");
			FileIndex newIndex;
			num = this.ReadIndex(binary, out newIndex);
            if (num == 0)
            {
                if (newIndex.Version == this.targetVersion)
                {
					this.Merge(this.fileIndex, newIndex);
					this.UpdateFiles();
				}
				else
				{
					num = 5;
					this.state = State.DownloadIndexError;
				}
			}
            if (File.Exists(dataPath))
            {
			   File.Delete(dataPath);
			}
        }
        else
        {
			this.state = State.DownloadIndexError;
		}
		this.UpdateIndexError = num;
	}

	private bool NeedReloadText = false;

	private bool NeedReloadSkill = false;

    private void UpdateFiles()
	{
		this.NeedReloadSkill = false;
		this.NeedReloadText = false;
		this.ProcessFileInfos();
        if (this.downloadStats.TotalFileNum == 0 && this.downloadStats.TotalBytes == 0)
        {
			this.state = State.Done;
        }
        else
        {
			this.state = State.WaitUserConfirm;
			while (this.state != State.DownloadFiles)
			{
				lock (this.locker)
				{
					if (this.state == State.Done)
					{
						return;
					}
				}
			}
			this.Download();
			this.state = State.Done;
		}
	}

	private void ProcessFileInfos()
	{
		List<FileRecord> list = new List<FileRecord>();
		this.downloadStats.Reset();
		foreach (FileRecord fileRecord in this.fileIndex.FileInfos)
		{
			string dataPath = this.GetDataPath(fileRecord.Path);
			FileState state = fileRecord.State;
            switch (state)
            {
                case FileState.NotExist:
				case FileState.Old:
				{
                    if (fileRecord.UpdateType == UpdateType.ForceUpdate)
                    {
						this.downloadInfos.Add(new FileManager.DownloadInfo
						{
							FileRecord = fileRecord,
							CheckState = CheckState.Uncheck,
							OldFileState = fileRecord.State
						});
						Logger.Out("[FileManager](Old) Add Download List : " + this.downloadInfos[this.downloadInfos.Count - 1].FileRecord.Path, LogLevel.DEBUG, null);
						this.downloadStats.AddFile(fileRecord.Size);
					}
					break;
				}
				case FileState.Removed:
				{
					list.Add(fileRecord);
                    if (File.Exists(dataPath))
                    {
						File.Delete(dataPath);
					}
					break;
				}
				case FileState.Download:
				{
					Logger.Out(this.GetType(), LogLevel.ERROR, "state cannot be download", null);
                    if (File.Exists(dataPath))
                    {
						File.Delete(dataPath);
					}
                    if (fileRecord.UpdateType == UpdateType.ForceUpdate)
                    {
						this.downloadInfos.Add(new FileManager.DownloadInfo
						{
							FileRecord = fileRecord,
							CheckState = CheckState.Uncheck,
							OldFileState = fileRecord.State
						});
						Logger.Out("[FileManager](Download) Add Download List : " + this.downloadInfos[this.downloadInfos.Count - 1].FileRecord.Path, LogLevel.DEBUG, null);
					}
					else
					{
						fileRecord.State = FileState.NotExist;
					}
					break;
				}
			}
		}
		foreach (FileRecord item in list)
		{
			this.fileIndex.FileInfos.Remove(item);
		}
		this.WriteIndex();
	}

	private void Download()
	{
		if (this.debugMode)
		{
			Logger.Out("download infos: " + this.downloadInfos.Count, LogLevel.DEBUG, null);
		}
		foreach (FileManager.DownloadInfo downloadInfo in this.downloadInfos)
		{
			try
			{
				if (this.debugMode)
				{
					Logger.Out("download: " + downloadInfo.FileRecord.Path, LogLevel.DEBUG, null);
				}
				FileRecord fileRecord = downloadInfo.FileRecord;
				downloadInfo.CheckState = CheckState.Uncheck;
				StringBuilder stringBuilder = new StringBuilder();
				foreach (byte b in fileRecord.MD5Hash)
				{
					stringBuilder.Append(b.ToString("x2"));
				}
				string text = fileRecord.Path;
				int num2 = text.LastIndexOf("/");
				if (num2 != -1)
				{
					text = text.Remove(num2 + 1);
					text += stringBuilder.ToString();
				}
				else
				{
					text = stringBuilder.ToString();
				}
				string uriString = this.serverUri + text;
				string text2 = System.IO.Path.Combine(this.GetTempPath(), fileRecord.Path);
				bool flag = false;
				bool skipped = false;
				string assetPath;
				for (;;)
				{
					assetPath = this.GetDataPath(fileRecord.Path);
					if (flag)
					{
						Logger.Out(this.GetType(), LogLevel.ERROR, "download failed: " + text, null);
						this.state = State.UpdateFileError;
						if (!File.Exists(assetPath))
						{
							this.state = State.DownloadFileError;
						}
						while (this.state != State.DownloadFiles)
						{
							lock (this.locker)
							{
								if (this.state == State.Done)
								{
									return;
								}
								if (this.state == State.Skip)
								{
									break;
								}
							}
						}
						if (this.state == State.Skip)
						{
							this.state = State.DownloadFiles;
							skipped = true;
							break;
						}
					}
					bool needDownload = fileRecord.NeedDownload();
					if (needDownload)
					{
						int num3 = this.downloadOneGameInfo(uriString, text2, fileRecord.Size);
						if (num3 != 0)
						{
							if (File.Exists(text2))
							{
								File.Delete(text2);
							}
							Logger.Out(this.GetType(), LogLevel.ERROR, "downlaod error: " + text, null);
							if (this.retry > 0)
							{
								Debug.LogError("Error retry count: " + this.retry);
								this.retry--;
							}
							else
							{
								this.retry = RETRY_MAX;
								flag = true;
							}
							continue;
						}
						if (this.wwwDeltaProgress > 0f && this.wwwDeltaProgress < 1f)
						{
							this.downloadStats.ProgressBytes = (int)(fileRecord.Size * this.wwwDeltaProgress);
							this.wwwDeltaProgress = 0f;
						}
					}
					if (this.debugMode)
					{
						Logger.Out("do check", LogLevel.DEBUG, null);
					}
					fileRecord.State = FileState.Download;
					downloadInfo.CheckState = CheckState.Checking;
					if (this.Check(text2, fileRecord))
					{
						flag = false;
						break;
					}
					fileRecord.State = downloadInfo.OldFileState;
					if (File.Exists(text2))
					{
						File.Delete(text2);
					}
					downloadInfo.CheckState = CheckState.CheckFailed;
					Logger.Out(this.GetType(), LogLevel.ERROR, "md5 check error: " + text, null);
					flag = true;
				}
				if (!skipped)
				{
					if (this.debugMode)
					{
						Logger.Out("check ok", LogLevel.DEBUG, null);
					}
					downloadInfo.CheckState = FileManager.CheckState.CheckOK;
					fileRecord.State = FileState.Checked;
					if (this.debugMode)
					{
						Logger.Out("real path: " + assetPath, LogLevel.DEBUG, null);
					}
					if (File.Exists(assetPath))
					{
						if (this.debugMode)
						{
							Logger.Out("delete old path: " + assetPath, LogLevel.DEBUG, null);
						}
						File.Delete(assetPath);
					}
					else
					{
						string directoryName = System.IO.Path.GetDirectoryName(assetPath);
						if (!Directory.Exists(directoryName))
						{
							if (this.debugMode)
							{
								Logger.Out("create dir: " + directoryName, LogLevel.DEBUG, null);
							}
							Directory.CreateDirectory(directoryName);
						}
					}
					if (this.debugMode)
					{
						Logger.Out("src: " + text2 + ", dst: " + assetPath, LogLevel.DEBUG, null);
					}
					File.Move(text2, assetPath);
					if (this.debugMode)
					{
						Logger.Out("move ok", LogLevel.DEBUG, null);
					}
					this.WriteIndex();
				}
				if (!flag)
				{
					if (fileRecord.Path == edStr.GetFileName())
					{
						this.NeedReloadText = true;
					}
					else
					{
						if (fileRecord.Path == SkillConfigInfo.binary_skill_data)
						{
							this.NeedReloadSkill = true;
						}
					}
					if (this.debugMode)
					{
						Logger.Out("all done, next", LogLevel.DEBUG, null);
					}
				}
				this.downloadStats.Download(fileRecord.Size, !flag);
			}
			catch (Exception ex)
			{
				downloadInfo.FileRecord.State = downloadInfo.OldFileState;
				Logger.Out(this.GetType(), LogLevel.ERROR, ex.ToString(), null);
			}
		}
		this.downloadInfos.Clear();
	}

	private string BytesToString(byte[] bytes)
	{
		bool flag = bytes == null;
		string result;
		if (flag)
		{
			result = string.Empty;
		}
		else
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < bytes.Length; i++)
			{
				stringBuilder.Append(bytes[i].ToString("x2"));
			}
			result = stringBuilder.ToString();
		}
		return result;
	}

	private bool Check(string path, FileRecord fileRecord)
	{
		string text;
		byte[] bytes;
		this.CalcMd5Hash(path, out bytes, out text);
		bool flag = this.StringEquals(fileRecord.MD5, text) || this.BytesEquals(fileRecord.MD5Hash, bytes);
		if (this.debugMode)
		{
			Logger.Out(string.Format("md5: {0}, md5 computed: {1}, check: {2}", this.BytesToString(fileRecord.MD5Hash), text, flag), LogLevel.DEBUG, null);
		}
		return flag;
	}

	private bool StringEquals(string a, string b)
	{
		StringComparer ordinalIgnoreCase = StringComparer.OrdinalIgnoreCase;
		return 0 == ordinalIgnoreCase.Compare(a, b);
	}

	private bool BytesEquals(byte[] a, byte[] b)
	{
		bool flag = a == null || b == null;
		bool result;
		if (flag)
		{
			result = false;
		}
		else
		{
			if (a.Length != b.Length)
			{
				result = false;
			}
			else
			{
				int num = a.Length;
				for (int i = 0; i < num; i++)
				{
					if (a[i] != b[i])
					{
						return false;
					}
				}
				result = true;
			}
		}
		return result;
	}

	private void CalcMd5Hash(string path, out byte[] hashBytes, out string hashString)
	{
		using (System.Security.Cryptography.MD5 md = System.Security.Cryptography.MD5.Create())
		{
			using (FileStream fileStream = File.OpenRead(path))
			{
				hashBytes = md.ComputeHash(fileStream);
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < hashBytes.Length; i++)
				{
					stringBuilder.Append(hashBytes[i].ToString("x2"));
				}
				hashString = stringBuilder.ToString();
			}
		}
	}

	private void Merge(FileIndex oldIndex, FileIndex newIndex)
	{
		oldIndex.Version = newIndex.Version;
		if (this.debugMode)
		{
			Logger.Out(string.Format("version: {0}, old: {1}, new: {2}", oldIndex.Version, oldIndex.FileInfos.Count, newIndex.FileInfos.Count), LogLevel.DEBUG, null);
		}
		Dictionary<string, FileRecord> dictionary = new Dictionary<string, FileRecord>();
		this.MakeDictionary(dictionary);
		List<string> list = new List<string>();
		string rootPath = this.GetRootPath();
		string tempPath = this.GetTempPath();
		foreach (FileRecord fileRecord in newIndex.FileInfos)
		{
			string path = fileRecord.Path;
			if (!IsInsideFolder(rootPath, path) || !IsInsideFolder(tempPath, path))
			{
				Logger.Out(this.GetType(), LogLevel.ERROR, "invalid file path: " + path, null);
				continue;
			}
			list.Add(path);
			if (dictionary.ContainsKey(path))
			{
				FileRecord fileRecord2 = dictionary[path];
				if (fileRecord2.Version >= fileRecord.Version)
				{
					continue;
				}
				fileRecord2.Version = fileRecord.Version;
				fileRecord2.MD5 = fileRecord.MD5;
				fileRecord2.MD5Hash = fileRecord.MD5Hash;
				fileRecord2.Size = fileRecord.Size;
				fileRecord2.State = FileState.Old;
				if (this.debugMode)
				{
					Logger.Out("update: " + fileRecord.Path, LogLevel.DEBUG, null);
				}
			}
			else
			{
				fileRecord.State = FileState.NotExist;
				dictionary.Add(path, fileRecord);
				if (this.debugMode)
				{
					Logger.Out("add: " + fileRecord.Path, LogLevel.DEBUG, null);
				}
			}
		}
		foreach (KeyValuePair<string, FileRecord> keyValuePair in dictionary)
		{
			if (!list.Contains(keyValuePair.Key))
			{
				keyValuePair.Value.State = FileState.Removed;
				if (this.debugMode)
				{
					Logger.Out("remove: " + keyValuePair.Key, LogLevel.DEBUG, null);
				}
			}
		}
		this.fileIndex.FileInfos = Enumerable.ToList<FileRecord>(dictionary.Values);
		this.WriteIndex();
	}

	private static bool IsInsideFolder(string baseFolder, string relativePath)
	{
		if (string.IsNullOrEmpty(relativePath) || System.IO.Path.IsPathRooted(relativePath))
		{
			return false;
		}
		string baseDir = string.IsNullOrEmpty(baseFolder) ? "." : baseFolder;
		string basePath = System.IO.Path.GetFullPath(baseDir).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
		string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseDir, relativePath));
		return fullPath.StartsWith(basePath, StringComparison.Ordinal);
	}

	private void WriteIndex()
	{
		string dataPath = this.GetDataPath("index.bin");
		try
		{
			string directoryName = System.IO.Path.GetDirectoryName(dataPath);
			UnityEngine.Debug.Log("FileManager.WriteIndex:" + dataPath);
			if (!Directory.Exists(directoryName))
			{
				Directory.CreateDirectory(directoryName);
			}
			FileStream fileStream = File.Open(dataPath, FileMode.Create);
			using (BinaryWriter binaryWriter = new BinaryWriter(fileStream))
			{
				this.fileIndex.Serialize(binaryWriter);
			}
		}
		catch (Exception ex)
		{
			Logger.Out(ex.ToString(), LogLevel.ERROR, null);
		}
	}

	private static FileIndex Deserialize(byte[] binary)
	{
		FileIndex fileIndex = new FileIndex();
		try
		{
			bool flag = false;
			using (BinaryReader binaryReader = new BinaryReader(new MemoryStream(binary)))
			{
				flag = fileIndex.Deserialize(binaryReader);
			}
			if (!flag)
			{
				Logger.Out("file index cannot deserialize", LogLevel.ERROR, null);
			}
		}
		catch (Exception ex)
		{
			Logger.Out("error: " + ex, LogLevel.ERROR, null);
		}
		return fileIndex;
	}

	private int ReadIndex(byte[] binary, out FileIndex fi)
	{
		int num = 0;
		fi = null;
		bool flag = binary == null || binary.Length == 0;
		int result;
		if (flag)
		{
			result = 7;
		}
		else
		{
			try
			{
				fi = Deserialize(binary);
			}
			catch (Exception ex)
			{
				num = 6;
				Logger.Out(this.GetType(), LogLevel.ERROR, "ReadIndex: " + ex.ToString(), null);
			}
			result = num;
		}
		return result;
	}

	public bool Exists(string filename)
	{
		string dataPath = this.GetDataPath(filename);
		bool flag = File.Exists(dataPath);
		bool result;
		if (flag)
		{
			result = true;
		}
		else
		{
			bool flag2 = false;
			flag2 = AndroidUtility.existsAsset(filename);
			result = flag2;
		}
		return result;
	}

	public string GetUrl(string filename)
	{
		string dataPath = this.GetDataPath(filename);
		bool flag = File.Exists(dataPath);
		string result;
		if (flag)
		{
			string text = string.Empty;
			
			RuntimePlatform platform = Application.platform;
            if (platform == RuntimePlatform.Android)
            {
				text = "file://" + dataPath;
			}
            else
            {
				text = "file:///" + dataPath;
			}
			result = text;
		}
		else
		{
			string assetPath = this.GetAssetPath(filename);
			result = assetPath;
		}
		return result;
	}

	public byte[] GetBytes(string filename)
	{
		string assetPath = this.GetAssetPath(filename);
		string dataPath = this.GetDataPath(filename);
		byte[] array = null;
		if (File.Exists(dataPath))
		{
			array = File.ReadAllBytes(dataPath);
		}
		else
		{
			if (Application.platform != RuntimePlatform.Android)
			{
				if (File.Exists(assetPath))
				{
					array = File.ReadAllBytes(assetPath);
				}
			}
			else
			{
				try
				{
					array = AndroidUtility.readAsset(filename);
				}
				catch(Exception e)
				{
                    Debug.LogError("FileManager.GetBytes() " + e.Message + " " + e.StackTrace);
                }
			}
		}
		return array;
	}

	public string GetDataPath(string filename)
	{
		string dataPath = this.GetRootPath();
		return System.IO.Path.Combine(dataPath, filename);
	}

	public string GetAssetPath(string filename)
	{
		string streamingAssetsPath = AppInfo.Get().StreamingAssetsPath;
		string result = System.IO.Path.Combine(streamingAssetsPath, filename);
		return result;
	}

	private string GetRootPath()
	{
		return AppInfo.Get().GetPath("data");
	}

	private string GetTempPath()
	{
		return System.IO.Path.Combine(this.GetRootPath(), "temp");
	}

	private int downloadOneGameInfo(string gameInfoType)
	{
		string uriString = string.Format("{0}/Gameinfo/gameinfo.{1}.bin.zip", WWWURL.pkg_addr, gameInfoType);
		gameInfoType = Regex.Replace(gameInfoType, "\\d", string.Empty);
		string path = AppInfo.Get().GetPath("documents/" + gameInfoType);
		bool debugMode = this.debugMode;
		if (debugMode)
		{
			Logger.Out(string.Format("uri: {0}, path: {1}", uriString, path), LogLevel.DEBUG, null);
		}

		FileStream fileStream = null;
		long num = 0L;
		long num2 = 0L;
		int result = 0;
		try
		{
			System.GC.Collect();
			this.requestUrl = string.Copy(uriString);
			do
			{
				System.Threading.Thread.Sleep(1);
			} while (!string.IsNullOrEmpty(this.requestUrl));
			if (this.wwwBytes == null)
			{
				throw new System.Exception("[FileManager] WWW Error");
			}
			if (!string.IsNullOrEmpty(this.wwwText) && (this.wwwText.Contains("404 Not Found") || this.wwwText.Contains("Server.InternalError") || this.wwwText.StartsWith("<br />") || this.wwwText.StartsWith("<Error>")))
			{
				throw new System.Exception("[FileManager] WWW Error Text");
			}
			num = this.wwwBytes.Length;
			string directoryName = System.IO.Path.GetDirectoryName(path);
			if (!Directory.Exists(directoryName))
			{
				Directory.CreateDirectory(directoryName);
			}
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			fileStream = new FileStream(path, FileMode.Create);
			int num3 = 8192;
			int num4 = 0;
			do
			{
				if (num4 + num3 > this.wwwBytes.Length)
				{
					num3 = this.wwwBytes.Length - num4;
				}
				fileStream.Write(this.wwwBytes, num4, num3);
				num4 += num3;
			}
			while (num4 < this.wwwBytes.Length);
			num2 = num4;
		}
		catch (Exception ex)
		{
			Logger.Out(this.GetType(), LogLevel.ERROR, "exception catched: " + ex.ToString(), null);
			result = 2;
		}
		finally
		{
			if (fileStream != null)
			{
				fileStream.Close();
			}
			this.wwwBytes = null;
			this.wwwText = string.Empty;
		}
		bool flag14 = result > 0;
		int result2;
		if (flag14)
		{
			result2 = result;
		}
		else
		{
			if (num2 != num)
			{
				Logger.Out(this.GetType(), LogLevel.ERROR, "Download file size Error:" + num2 + " Want:" + num, null);
				result2 = 4;
			}
			else
			{
				if (this.decodeGameInfoDelegate == null)
				{
					result2 = 5;
				}
				else
				{
					result = this.decodeGameInfoDelegate(gameInfoType);
					result2 = result;
				}
			}
		}
		return result2;
	}

	private int downloadOneGameInfo(string uriString, string path, long fileSize)
	{
		bool debugMode = this.debugMode;
		if (debugMode)
		{
			Logger.Out(string.Concat(new object[]
			{
				"uri: ",
				uriString,
				", path: ",
				path,
				", size: ",
				fileSize
			}), LogLevel.DEBUG, null);
		}

		FileStream fileStream = null;
		long num = 0L;
		long num2 = 0L;
		int result = 0;
		bool flag = fileSize == 0L;
		int result2;
		if (flag)
		{
			Logger.Out(this.GetType(), LogLevel.ERROR, "file size is zero", null);
			result2 = 1;
		}
		else
		{
			try
			{
				this.requestUrl = string.Copy(uriString);
				do
				{
					System.Threading.Thread.Sleep(1);
				} while (!string.IsNullOrEmpty(this.requestUrl));
				if (this.wwwBytes == null)
				{
					throw new System.Exception("[FileManager] WWW Error");
				}
				num = this.wwwBytes.Length;
				string directoryName = System.IO.Path.GetDirectoryName(path);
				if (!Directory.Exists(directoryName))
				{
					Directory.CreateDirectory(directoryName);
				}
				if (File.Exists(path))
				{
					File.Delete(path);
				}
				fileStream = new FileStream(path, FileMode.Create);
				int num3 = 8192;
				int num4 = 0;
				do
				{
					if (num4 + num3 > this.wwwBytes.Length)
					{
						num3 = this.wwwBytes.Length - num4;
					}
					fileStream.Write(this.wwwBytes, num4, num3);
					num4 += num3;
				}
				while (num4 < this.wwwBytes.Length);
				num2 = num4;
			}
			catch (Exception ex)
			{
				Logger.Out(this.GetType(), LogLevel.ERROR, "exception catched: " + ex.ToString(), null);
				result = 2;
			}
			finally
			{
				if (fileStream != null)
				{
					fileStream.Close();
				}
				this.wwwBytes = null;
				this.wwwText = string.Empty;
			}
			if (result > 0)
			{
				result2 = result;
			}
			else
			{
				if (num != fileSize)
				{
					Logger.Out(this.GetType(), LogLevel.ERROR, string.Format("file size = {0}, downlaod size = {1}, not equal, {2}", fileSize, num, path), null);
					result = 3;
				}
				else
				{
					if (num2 != num)
					{
						Logger.Out(this.GetType(), LogLevel.ERROR, "Download file size Error:" + num2 + " Want:" + num, null);
						result = 4;
					}
				}
				result2 = result;
			}
		}
		return result2;
	}

	private void OnDestroy()
	{
		this.Stop();
	}

	private readonly DownloadStats downloadStats = new DownloadStats();

	private bool isPlayingRequest = false;

	private float wwwBeforeProgress = 0f;

	public class DownloadStats
	{
		public int FailedFileNum;
		public int NowFileNum;
		public int NowOneFileBytes;
		public int NowTotalBytes;
		public int OneFileBytes;
		public int TotalBytes;
		public int ProgressBytes;
		public int TotalFileNum;

		public DownloadStats()
		{
		}

		public void AddFile(int fileSize)
		{
			TotalFileNum++;
			TotalBytes += fileSize;
		}

		public void Download(int fileSize, bool ok)
		{
			NowFileNum++;
			NowTotalBytes += fileSize;
			if (!ok)
			{
				FailedFileNum++;
			}
		}

		public void UpdateInfo(int downloadSize, int fileSize)
		{
			OneFileBytes = fileSize;
			NowOneFileBytes = downloadSize;
		}

		public void Reset()
		{
			TotalBytes = 0;
			NowTotalBytes = 0;
			OneFileBytes = 0;
			NowOneFileBytes = 0;
			TotalFileNum = 0;
			NowFileNum = 0;
			FailedFileNum = 0;
			ProgressBytes = 0;
		}
	}

	private class DownloadInfo
	{
		public CheckState CheckState;
		public FileRecord FileRecord;
		public FileState OldFileState;

		public DownloadInfo()
		{
		}
	}

	private enum CheckState
	{
		Uncheck,
		Checking,
		CheckFailed,
		CheckOK
	}

	public delegate int DecodeGameInfoDelegate(string gameInfoType);

	public enum State
	{
		DownloadIndex,
		WaitUserConfirm,
		DownloadFiles,
		DownloadIndexError,
		UpdateFileError,
		DownloadFileError,
		Skip,
		Done
	}

	private string wwwText = string.Empty;

	private string requestUrl = string.Empty;

	private byte[] wwwBytes = null;

	private UnityEngine.WWW currentWWW = null;

	private const float TIME_OUT_DEFAULT = 30f;

	private DateTime wwwTimeOut = DateTime.MaxValue;

	private void Update()
	{
		UpdateWWW();
	}

	private void UpdateWWW()
	{
		if (isPlayingRequest)
		{
			if(currentWWW != null)
			{
				if (currentWWW.isDone)
				{
					Logger.Out("[FileManager] Download:" + currentWWW.url, LogLevel.DEBUG, "50FF00");
					wwwBytes = new byte[currentWWW.bytes.Length];
					Array.Copy(currentWWW.bytes, wwwBytes, wwwBytes.Length);
					wwwText = string.Copy(currentWWW.text);
					currentWWW.Dispose();
					currentWWW = null;
					wwwBeforeProgress = 0f;
					isPlayingRequest = false;
					requestUrl = string.Empty;
				}
				else if (!string.IsNullOrEmpty(currentWWW.error) || wwwTimeOut < DateTime.Now)
				{
					currentWWW.Dispose();
					currentWWW = null;
					wwwBeforeProgress = 0f;
					isPlayingRequest = false;
					requestUrl = string.Empty;
				}
				else if (wwwBeforeProgress < currentWWW.progress)
				{
					wwwTimeOut = DateTime.Now.AddSeconds(TIME_OUT_DEFAULT);
					wwwDeltaProgress += currentWWW.progress - wwwBeforeProgress;
					wwwBeforeProgress = currentWWW.progress;
				}
			}
		}
		else if (!string.IsNullOrEmpty(requestUrl))
		{
			wwwBytes = null;
			wwwText = string.Empty;
			currentWWW = new WWW(requestUrl);
			wwwTimeOut = DateTime.Now.AddSeconds(TIME_OUT_DEFAULT);
			wwwBeforeProgress = 0f;
			wwwDeltaProgress = 0f;
			isPlayingRequest = true;
		}
	}

	private float wwwDeltaProgress = 0f;
  
	internal bool ResumeUpdateData()
	{
		bool needUpdate = false;
		foreach (FileRecord fileRecord in this.fileIndex.FileInfos)
		{
			if (fileRecord.NeedUpdate())
			{
				needUpdate = true;
				break;
			}
		}

		if (this.debugMode)
		{
			Logger.Out("resume update", LogLevel.DEBUG, null);
		}

		if (needUpdate)
		{
			this.thread = new Thread(UpdateFiles);
			this.thread.Start();
		}
		return needUpdate;
	}

	private object locker = new object();
}
