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
	/// <summary>
	/// Accepts a certificate only when the reported problem code is zero; any nonzero code rejects
	/// it.
	/// </summary>
	public class TrustAllCertificatePolicy : System.Net.ICertificatePolicy
	{
		public bool CheckValidationResult(System.Net.ServicePoint sp, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Net.WebRequest req, int problem)
		{
			return problem == 0;
		}
	}

	private const string kIndexName = "index.bin";

	/// <summary>
	/// Formatted with the target version and appended to serverUri, so version 12 requests
	/// "index_12.bin".
	/// </summary>
	private const string kServerIndexName = "index_{0}.bin";

	/// <summary>
	/// Lazily created by Get; there is one per process, and it lives on its own GameObject.
	/// </summary>
	private static FileManager instance;

	/// <summary>
	/// Files queued by ProcessFileInfos for the next Download pass; Download clears it only after
	/// walking every entry.
	/// </summary>
	private List<DownloadInfo> downloadInfos;

	private FileIndex fileIndex;

	private string serverUri;

	/// <summary>
	/// Shared between the worker thread and callers such as StartDownload, Skip and Stop, which
	/// write it to release the worker's wait loops.
	/// </summary>
	private State state;

	private int targetFileSize;

	private int targetVersion;

	private Thread thread;

	public FileManager()
	{
	}

	/// <summary>
	/// Creating the component here, rather than relying on scene placement, means callers always
	/// get an initialized manager with a local index already loaded.
	/// </summary>
	public static FileManager Get()
	{
		if (instance == null)
		{
			GameObject managerObject = new GameObject("FileManager");
			instance = managerObject.AddComponent<FileManager>();
			instance.Init();
		}
		return instance;
	}

	private void Init()
	{
		// Keeps the manager and its Update pump alive across scene loads, since downloads span
		// scenes.
		DontDestroyOnLoad(this);
		// Raises the per-host connection cap of System.Net so that many parallel requests to one
		// host are not queued.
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

	/// <summary>
	/// Chooses between the index saved in the data folder and the one bundled as an asset. When
	/// both exist and the bundled one is newer, the whole data folder is deleted so stale downloads
	/// cannot shadow newer shipped files. For example, data version 10 and asset version 12 wipe
	/// the folder and use the asset index. With neither index, an empty FileIndex starts the update
	/// from scratch.
	/// </summary>
	private void ReadLocalIndex()
	{
		FileIndex assetIndex = null;
		string dataPath = GetDataPath(kIndexName);
		FileIndex dataIndex = null;
		byte[] binary;
		if (System.IO.File.Exists(dataPath))
		{
			binary = System.IO.File.ReadAllBytes(dataPath);
			// The error code from ReadIndex is not checked; an unreadable file just leaves
			// dataIndex null.
			ReadIndex(binary, out dataIndex);
		}
		binary = null;
		binary = AndroidUtility.readAsset(kIndexName);
		ReadIndex(binary, out assetIndex);
		if (dataIndex != null && assetIndex != null)
		{
			if (dataIndex.Version < assetIndex.Version)
			{
				string rootPath = GetRootPath();
				if (System.IO.Directory.Exists(rootPath))
				{
					System.IO.Directory.Delete(rootPath, true);
				}
				fileIndex = assetIndex;
			}
			else
			{
				fileIndex = dataIndex;
			}
		}
		else if (dataIndex != null)
		{
			fileIndex = dataIndex;
		}
		else if (assetIndex != null)
		{
			fileIndex = assetIndex;
		}
		else
		{
			fileIndex = new FileIndex();
		}
	}

	/// <summary>
	/// Builds a path-to-record map of the current index; for a duplicated path the first record
	/// wins and later ones are only logged.
	/// </summary>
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

	/// <summary>
	/// Returns 0 before any index is loaded, which callers can use as the lowest version.
	/// </summary>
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

	/// <summary>
	/// Releases the worker blocked in UpdateFiles (WaitUserConfirm) or in an error wait, which loop
	/// until state becomes DownloadFiles.
	/// </summary>
	public void StartDownload()
	{
		state = State.DownloadFiles;
	}

	/// <summary>
	/// Stores the target used by UpdateIndex, which runs on its own thread; the file size is
	/// compared with the index download to detect a truncated transfer.
	/// </summary>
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
		int count = 0;
		if (gameInfoQueue != null)
		{
			count = this.gameInfoQueue.Count;
		}
		return count;
	}

	private DecodeGameInfoDelegate decodeGameInfoDelegate;

	/// <summary>
	/// Takes ownership of the queue: DownloadGameInfos dequeues from it on a worker thread, and
	/// GetGameInfoNum reads its Count for progress.
	/// </summary>
	public void UpdateGameInfo(Queue<string> gameInfoQueue, DecodeGameInfoDelegate decodeGameInfoDelegate)
	{
		this.gameInfoQueue = gameInfoQueue;
		this.decodeGameInfoDelegate = decodeGameInfoDelegate;
		thread = new Thread(DownloadGameInfos);
		thread.Start();
	}

	private const int RETRY_MAX = 5;

	/// <summary>
	/// Shared by DownloadGameInfos and Download and reset to RETRY_MAX only on a final failure or a
	/// user decision, so a run can start with fewer retries left.
	/// </summary>
	private int retry = RETRY_MAX;

	/// <summary>
	/// Last result code of UpdateIndex: 0 on success, otherwise the code from the index download or
	/// parse, or 5 when the index version differs from the requested one.
	/// </summary>
	public int UpdateIndexError;

	/// <summary>
	/// Handles one queued game info type per call and then calls itself for the next, so recursion
	/// depth grows with the queue length; an empty queue ends in Done.
	/// </summary>
	private void DownloadGameInfos()
	{
		this.state = State.DownloadFiles;
		if (this.gameInfoQueue.Count == 0)
		{
			this.state = State.Done;
		}
		else
		{
			string gameInfoType = this.gameInfoQueue.Dequeue();
			bool failed = false;
			while (true)
			{
				int errorCode = this.downloadOneGameInfo(gameInfoType);
				// Only positive codes count as failure, so a negative decoder result is treated as
				// success.
				failed = (errorCode > 0);
                if (!failed)
                {
                    break;
                }
				Debug.LogError("ErrorCode: " + errorCode);
				// Because the test is >= 0, a fresh counter of 5 allows seven attempts in total
				// before the user is asked: the counter goes 5,4,3,2,1,0,-1.
				if (this.retry >= 0)
				{
					Debug.LogError("Error retry count: " + this.retry);
					this.retry--;
				}
				else
				{
					// Waits for the UI: Done abandons the remaining queue, Skip drops this type,
					// and DownloadFiles retries once more with the counter still negative.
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
				// A Skip seen here leaves the retry loop and restores DownloadFiles, so the
				// recursive call continues with the next type.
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

	/// <summary>
	/// Besides ending all worker wait loops through Done, it clears the pending request so a
	/// sleeping worker wakes up and finds no bytes. It then reloads text and skill data if Download
	/// replaced their files.
	/// </summary>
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
		if (this.NeedReloadText)
		{
			edStr.Inst.ReloadStrLib();
		}
		if (this.NeedReloadSkill)
		{
			SkillConfigInfo.Share().LoadSkillConfig();
		}
	}

	/// <summary>
	/// Runs on the worker thread: it downloads the server index to a temporary "newindex.bin" in
	/// the data folder, parses it, and merges only when its version equals the requested one. The
	/// temporary file is deleted whenever the download succeeded, even when the parse or version
	/// check failed.
	/// </summary>
	private void UpdateIndex()
	{
		this.state = State.DownloadIndex;
		string dataPath = this.GetDataPath("newindex.bin");
		string uriString = this.serverUri + string.Format(FileManager.kServerIndexName, this.targetVersion);
		int error = this.downloadOneGameInfo(uriString, dataPath, this.targetFileSize);
        if (error == 0)
        {
			// GetBytes prefers the data folder, so this reads the file just written rather than a
			// bundled asset of the same name.
			byte[] binary = this.GetBytes("newindex.bin");
			FileIndex newIndex;
			error = this.ReadIndex(binary, out newIndex);
            if (error == 0)
            {
                if (newIndex.Version == this.targetVersion)
                {
					this.Merge(this.fileIndex, newIndex);
					this.UpdateFiles();
				}
				else
				{
					error = 5;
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
		this.UpdateIndexError = error;
	}

	private bool NeedReloadText = false;

	private bool NeedReloadSkill = false;

    /// <summary>
    /// Runs on a worker thread, from UpdateIndex or ResumeUpdateData. When nothing needs
    /// downloading it finishes at once; otherwise it blocks in WaitUserConfirm until StartDownload
    /// (download) or Stop (abort without downloading).
    /// </summary>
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

	/// <summary>
	/// Turns the merged record states into work. Forced NotExist or Old records are queued and
	/// counted in the totals, Removed records lose their file and their index entry, and Download
	/// records are left over from an interrupted check, so their partial file is deleted. Records
	/// are removed after the loop because the list cannot change while it is enumerated, and the
	/// index is saved so deletions persist.
	/// </summary>
	private void ProcessFileInfos()
	{
		List<FileRecord> removedRecords = new List<FileRecord>();
		this.downloadStats.Reset();
		foreach (FileRecord fileRecord in this.fileIndex.FileInfos)
		{
			string dataPath = this.GetDataPath(fileRecord.Path);
            switch (fileRecord.State)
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
					removedRecords.Add(fileRecord);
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
						// A non-forced file left half-done is reset to NotExist, so it stays
						// unqueued but is no longer treated as in progress.
						fileRecord.State = FileState.NotExist;
					}
					break;
				}
			}
		}
		foreach (FileRecord removedRecord in removedRecords)
		{
			this.fileIndex.FileInfos.Remove(removedRecord);
		}
		this.WriteIndex();
	}

	/// <summary>
	/// Processes each queued file in turn. The server name is the record's folder plus its hex MD5,
	/// the target is a temp file with the same relative path, and only a file that passes the MD5
	/// check is moved into the data folder. The index is saved after each move, so an interrupted
	/// run keeps the files already finished.
	/// </summary>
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
				// For example, Path "ui/a.png" with MD5Hash bytes 0A FF … yields server path
				// "ui/0aff…", and a path with no slash uses the bare hash.
				foreach (byte hashByte in fileRecord.MD5Hash)
				{
					stringBuilder.Append(hashByte.ToString("x2"));
				}
				string hashedPath = fileRecord.Path;
				int slashIndex = hashedPath.LastIndexOf("/");
				if (slashIndex != -1)
				{
					hashedPath = hashedPath.Remove(slashIndex + 1);
					hashedPath += stringBuilder.ToString();
				}
				else
				{
					hashedPath = stringBuilder.ToString();
				}
				string uriString = this.serverUri + hashedPath;
				string tempPath = System.IO.Path.Combine(this.GetTempPath(), fileRecord.Path);
				bool failed = false;
				bool skipped = false;
				string assetPath;
				for (;;)
				{
					assetPath = this.GetDataPath(fileRecord.Path);
					// After a final failure the UI is told whether an older copy still exists
					// (UpdateFileError) or none does (DownloadFileError). Done returns at once and
					// leaves downloadInfos uncleared, Skip moves on to the next file, and
					// DownloadFiles retries.
					if (failed)
					{
						Logger.Out(this.GetType(), LogLevel.ERROR, "download failed: " + hashedPath, null);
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
					if (fileRecord.NeedDownload())
					{
						int result = this.downloadOneGameInfo(uriString, tempPath, fileRecord.Size);
						if (result != 0)
						{
							if (File.Exists(tempPath))
							{
								File.Delete(tempPath);
							}
							Logger.Out(this.GetType(), LogLevel.ERROR, "downlaod error: " + hashedPath, null);
							// With retry starting at 5, a file is tried six times before failed is
							// set, and the counter is reset for the next failure round.
							if (this.retry > 0)
							{
								Debug.LogError("Error retry count: " + this.retry);
								this.retry--;
							}
							else
							{
								this.retry = RETRY_MAX;
								failed = true;
							}
							continue;
						}
						// wwwDeltaProgress is the summed WWW progress of the last request, so a
						// 2000-byte file with 0.5 recorded gives ProgressBytes 1000; values of
						// exactly 0 or 1 leave ProgressBytes untouched.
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
					// The record stays in Download state only while the temp file is checked;
					// ProcessFileInfos treats a record found in that state as an unfinished
					// download.
					fileRecord.State = FileState.Download;
					downloadInfo.CheckState = CheckState.Checking;
					if (this.Check(tempPath, fileRecord))
					{
						failed = false;
						break;
					}
					// A failed check restores the previous state and deletes the temp file, then
					// loops into the failed branch to ask the user.
					fileRecord.State = downloadInfo.OldFileState;
					if (File.Exists(tempPath))
					{
						File.Delete(tempPath);
					}
					downloadInfo.CheckState = CheckState.CheckFailed;
					Logger.Out(this.GetType(), LogLevel.ERROR, "md5 check error: " + hashedPath, null);
					failed = true;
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
					// An existing file must be deleted first because File.Move will not overwrite;
					// otherwise the target folder may not exist yet.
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
						Logger.Out("src: " + tempPath + ", dst: " + assetPath, LogLevel.DEBUG, null);
					}
					File.Move(tempPath, assetPath);
					if (this.debugMode)
					{
						Logger.Out("move ok", LogLevel.DEBUG, null);
					}
					this.WriteIndex();
				}
				if (!failed)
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
				// A skipped file reaches here with failed still true, so it counts in
				// FailedFileNum.
				this.downloadStats.Download(fileRecord.Size, !failed);
			}
			catch (Exception ex)
			{
				// An exception for one file restores its earlier state and moves on to the next
				// file without touching the stats.
				downloadInfo.FileRecord.State = downloadInfo.OldFileState;
				Logger.Out(this.GetType(), LogLevel.ERROR, ex.ToString(), null);
			}
		}
		this.downloadInfos.Clear();
	}

	private string BytesToString(byte[] bytes)
	{
		bool isNull = bytes == null;
		string result;
		if (isNull)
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

	/// <summary>
	/// Matches when either the stored hex string equals the computed one, ignoring case, or the
	/// stored raw bytes equal the computed bytes, so a record needs only one of the two forms
	/// filled.
	/// </summary>
	private bool Check(string path, FileRecord fileRecord)
	{
		string hashString;
		byte[] hashBytes;
		this.CalcMd5Hash(path, out hashBytes, out hashString);
		bool matched = this.StringEquals(fileRecord.MD5, hashString) || this.BytesEquals(fileRecord.MD5Hash, hashBytes);
		if (this.debugMode)
		{
			Logger.Out(string.Format("md5: {0}, md5 computed: {1}, check: {2}", this.BytesToString(fileRecord.MD5Hash), hashString, matched), LogLevel.DEBUG, null);
		}
		return matched;
	}

	private bool StringEquals(string a, string b)
	{
		StringComparer ordinalIgnoreCase = StringComparer.OrdinalIgnoreCase;
		return 0 == ordinalIgnoreCase.Compare(a, b);
	}

	private bool BytesEquals(byte[] a, byte[] b)
	{
		// A null on either side counts as a mismatch, so two null arrays are not equal.
		bool eitherNull = a == null || b == null;
		bool result;
		if (eitherNull)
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
				int length = a.Length;
				for (int i = 0; i < length; i++)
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

	/// <summary>
	/// Hashes the whole file as a stream and also gives the lowercase hex form, 32 characters for
	/// the 16 MD5 bytes.
	/// </summary>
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

	/// <summary>
	/// Folds the server index into the current one by path. A newer version overwrites hash, size
	/// and version and marks the record Old, an unseen path is added as NotExist, and any known
	/// path absent from the server list is marked Removed. A path that fails the folder check is
	/// not added to newPaths, so an existing record with that path is also marked Removed. The
	/// merged list replaces fileIndex.FileInfos and is saved immediately.
	/// </summary>
	private void Merge(FileIndex oldIndex, FileIndex newIndex)
	{
		oldIndex.Version = newIndex.Version;
		if (this.debugMode)
		{
			Logger.Out(string.Format("version: {0}, old: {1}, new: {2}", oldIndex.Version, oldIndex.FileInfos.Count, newIndex.FileInfos.Count), LogLevel.DEBUG, null);
		}
		Dictionary<string, FileRecord> recordsByPath = new Dictionary<string, FileRecord>();
		this.MakeDictionary(recordsByPath);
		List<string> newPaths = new List<string>();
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
			newPaths.Add(path);
			if (recordsByPath.ContainsKey(path))
			{
				FileRecord oldRecord = recordsByPath[path];
				// An equal or older server version leaves the local record and its state
				// untouched.
				if (oldRecord.Version >= fileRecord.Version)
				{
					continue;
				}
				oldRecord.Version = fileRecord.Version;
				oldRecord.MD5 = fileRecord.MD5;
				oldRecord.MD5Hash = fileRecord.MD5Hash;
				oldRecord.Size = fileRecord.Size;
				oldRecord.State = FileState.Old;
				if (this.debugMode)
				{
					Logger.Out("update: " + fileRecord.Path, LogLevel.DEBUG, null);
				}
			}
			else
			{
				fileRecord.State = FileState.NotExist;
				recordsByPath.Add(path, fileRecord);
				if (this.debugMode)
				{
					Logger.Out("add: " + fileRecord.Path, LogLevel.DEBUG, null);
				}
			}
		}
		foreach (KeyValuePair<string, FileRecord> keyValuePair in recordsByPath)
		{
			if (!newPaths.Contains(keyValuePair.Key))
			{
				keyValuePair.Value.State = FileState.Removed;
				if (this.debugMode)
				{
					Logger.Out("remove: " + keyValuePair.Key, LogLevel.DEBUG, null);
				}
			}
		}
		this.fileIndex.FileInfos = Enumerable.ToList<FileRecord>(recordsByPath.Values);
		this.WriteIndex();
	}

	/// <summary>
	/// Rejects empty or rooted paths, then resolves the combined path and requires it to start with
	/// the base folder plus a separator. For example, base "/r/data" with "../data2/x" resolves to
	/// "/r/data2/x", which does not start with "/r/data/", so the call returns false. The appended
	/// separator is what keeps the sibling "data2" from matching.
	/// </summary>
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
			// FileMode.Create truncates any existing index; a failure is only logged, so the
			// in-memory index can be ahead of the saved one.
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

	/// <summary>
	/// Parse failures are only logged, so the caller always gets a FileIndex, possibly empty or
	/// partly filled, rather than null.
	/// </summary>
	private static FileIndex Deserialize(byte[] binary)
	{
		FileIndex fileIndex = new FileIndex();
		try
		{
			bool deserialized = false;
			using (BinaryReader binaryReader = new BinaryReader(new MemoryStream(binary)))
			{
				deserialized = fileIndex.Deserialize(binaryReader);
			}
			if (!deserialized)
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

	/// <summary>
	/// Returns 7 with fi null for null or empty input, and 6 if deserialization throws; otherwise 0
	/// with the parsed index.
	/// </summary>
	private int ReadIndex(byte[] binary, out FileIndex fi)
	{
		int error = 0;
		fi = null;
		bool empty = binary == null || binary.Length == 0;
		int result;
		if (empty)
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
				error = 6;
				Logger.Out(this.GetType(), LogLevel.ERROR, "ReadIndex: " + ex.ToString(), null);
			}
			result = error;
		}
		return result;
	}

	public bool Exists(string filename)
	{
		string dataPath = this.GetDataPath(filename);
		bool inDataPath = File.Exists(dataPath);
		bool result;
		if (inDataPath)
		{
			result = true;
		}
		else
		{
			bool inAssets = false;
			inAssets = AndroidUtility.existsAsset(filename);
			result = inAssets;
		}
		return result;
	}

	public string GetUrl(string filename)
	{
		string dataPath = this.GetDataPath(filename);
		bool inDataPath = File.Exists(dataPath);
		string result;
		if (inDataPath)
		{
			string url = string.Empty;
			
			RuntimePlatform platform = Application.platform;
            if (platform == RuntimePlatform.Android)
            {
				url = "file://" + dataPath;
			}
            else
            {
				url = "file:///" + dataPath;
			}
			result = url;
		}
		else
		{
			string assetPath = this.GetAssetPath(filename);
			result = assetPath;
		}
		return result;
	}

	/// <summary>
	/// Lookup order is the data folder first, then the bundled copy, read through AndroidUtility on
	/// Android and straight from StreamingAssets elsewhere. The result is null when nothing is
	/// found or the Android read throws.
	/// </summary>
	public byte[] GetBytes(string filename)
	{
		string assetPath = this.GetAssetPath(filename);
		string dataPath = this.GetDataPath(filename);
		byte[] bytes = null;
		if (File.Exists(dataPath))
		{
			bytes = File.ReadAllBytes(dataPath);
		}
		else
		{
			if (Application.platform != RuntimePlatform.Android)
			{
				if (File.Exists(assetPath))
				{
					bytes = File.ReadAllBytes(assetPath);
				}
			}
			else
			{
				try
				{
					bytes = AndroidUtility.readAsset(filename);
				}
				catch(Exception e)
				{
                    Debug.LogError("FileManager.GetBytes() " + e.Message + " " + e.StackTrace);
                }
			}
		}
		return bytes;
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

	/// <summary>
	/// Fetches one game info archive and writes it to the documents folder. The path and the
	/// decoder argument drop all digits, so "item2" is fetched as "gameinfo.item2.bin.zip" and
	/// saved as "documents/item". Returns 2 on any exception, 4 if fewer bytes were written than
	/// received, 5 with no decoder set, otherwise the decoder's result.
	/// </summary>
	private int downloadOneGameInfo(string gameInfoType)
	{
		string uriString = string.Format("{0}/Gameinfo/gameinfo.{1}.bin.zip", WWWURL.pkg_addr, gameInfoType);
		gameInfoType = Regex.Replace(gameInfoType, "\\d", string.Empty);
		string path = AppInfo.Get().GetPath("documents/" + gameInfoType);
		if (this.debugMode)
		{
			Logger.Out(string.Format("uri: {0}, path: {1}", uriString, path), LogLevel.DEBUG, null);
		}

		FileStream fileStream = null;
		long downloadedSize = 0L;
		long writtenSize = 0L;
		int result = 0;
		try
		{
			System.GC.Collect();
			// Setting requestUrl hands the fetch to UpdateWWW on the main thread; this thread
			// polls every millisecond until that method clears it after completion, error or
			// timeout.
			this.requestUrl = string.Copy(uriString);
			do
			{
				System.Threading.Thread.Sleep(1);
			} while (!string.IsNullOrEmpty(this.requestUrl));
			if (this.wwwBytes == null)
			{
				throw new System.Exception("[FileManager] WWW Error");
			}
			// A reply whose body looks like a server error page is treated as a failure even
			// though bytes were received.
			if (!string.IsNullOrEmpty(this.wwwText) && (this.wwwText.Contains("404 Not Found") || this.wwwText.Contains("Server.InternalError") || this.wwwText.StartsWith("<br />") || this.wwwText.StartsWith("<Error>")))
			{
				throw new System.Exception("[FileManager] WWW Error Text");
			}
			downloadedSize = this.wwwBytes.Length;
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
			// Writes in 8192-byte chunks, trimming the last one; 20000 bytes are written as 8192,
			// 8192 and 3616, and an empty reply writes zero bytes once.
			int chunkSize = 8192;
			int offset = 0;
			do
			{
				if (offset + chunkSize > this.wwwBytes.Length)
				{
					chunkSize = this.wwwBytes.Length - offset;
				}
				fileStream.Write(this.wwwBytes, offset, chunkSize);
				offset += chunkSize;
			}
			while (offset < this.wwwBytes.Length);
			writtenSize = offset;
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
		bool failed = result > 0;
		int finalResult;
		if (failed)
		{
			finalResult = result;
		}
		else
		{
			if (writtenSize != downloadedSize)
			{
				Logger.Out(this.GetType(), LogLevel.ERROR, "Download file size Error:" + writtenSize + " Want:" + downloadedSize, null);
				finalResult = 4;
			}
			else
			{
				if (this.decodeGameInfoDelegate == null)
				{
					finalResult = 5;
				}
				else
				{
					result = this.decodeGameInfoDelegate(gameInfoType);
					finalResult = result;
				}
			}
		}
		return finalResult;
	}

	/// <summary>
	/// Same hand-off to the main thread as the other overload, but the received length must equal
	/// the expected size. Returns 1 when the expected size is 0 (nothing is requested), 2 on an
	/// exception, 3 on a size mismatch, 4 on a short write, and 0 otherwise.
	/// </summary>
	private int downloadOneGameInfo(string uriString, string path, long fileSize)
	{
		if (this.debugMode)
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
		long downloadedSize = 0L;
		long writtenSize = 0L;
		int result = 0;
		bool noSize = fileSize == 0L;
		int finalResult;
		if (noSize)
		{
			Logger.Out(this.GetType(), LogLevel.ERROR, "file size is zero", null);
			finalResult = 1;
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
				downloadedSize = this.wwwBytes.Length;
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
				int chunkSize = 8192;
				int offset = 0;
				do
				{
					if (offset + chunkSize > this.wwwBytes.Length)
					{
						chunkSize = this.wwwBytes.Length - offset;
					}
					fileStream.Write(this.wwwBytes, offset, chunkSize);
					offset += chunkSize;
				}
				while (offset < this.wwwBytes.Length);
				writtenSize = offset;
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
				finalResult = result;
			}
			else
			{
				if (downloadedSize != fileSize)
				{
					Logger.Out(this.GetType(), LogLevel.ERROR, string.Format("file size = {0}, downlaod size = {1}, not equal, {2}", fileSize, downloadedSize, path), null);
					result = 3;
				}
				else
				{
					if (writtenSize != downloadedSize)
					{
						Logger.Out(this.GetType(), LogLevel.ERROR, "Download file size Error:" + writtenSize + " Want:" + downloadedSize, null);
						result = 4;
					}
				}
				finalResult = result;
			}
		}
		return finalResult;
	}

	private void OnDestroy()
	{
		this.Stop();
	}

	private readonly DownloadStats downloadStats = new DownloadStats();

	private bool isPlayingRequest = false;

	private float wwwBeforeProgress = 0f;

	/// <summary>
	/// Progress counters read by the UI: AddFile builds the totals during ProcessFileInfos, and
	/// Download advances them once per file whether it succeeded or not.
	/// </summary>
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

	/// <summary>
	/// Pairs a queued record with the state it had before the download, so a failed check or an
	/// exception can restore that state.
	/// </summary>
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

	/// <summary>
	/// Shared between the worker thread and the UI; WaitUserConfirm, UpdateFileError and
	/// DownloadFileError are the states in which the worker waits for StartDownload, Skip or Stop.
	/// </summary>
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

	/// <summary>
	/// Result of the last request, set on the main thread and read and cleared by the waiting
	/// worker; wwwBytes stays null when the request failed or timed out.
	/// </summary>
	private string wwwText = string.Empty;

	private string requestUrl = string.Empty;

	private byte[] wwwBytes = null;

	private UnityEngine.WWW currentWWW = null;

	private const float TIME_OUT_DEFAULT = 30f;

	/// <summary>
	/// Pushed 30 seconds ahead whenever progress increases, so the request ends only after 30
	/// seconds without progress, not after a fixed total time.
	/// </summary>
	private DateTime wwwTimeOut = DateTime.MaxValue;

	private void Update()
	{
		UpdateWWW();
	}

	/// <summary>
	/// Runs one request at a time on the main thread. A new requestUrl starts a WWW, and completion
	/// copies the bytes and text out before disposing it. Error or timeout disposes it without
	/// setting wwwBytes. Either outcome clears requestUrl, which is the signal the waiting worker
	/// polls for.
	/// </summary>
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
					// Adds only the increase since the last frame, so across one request the sum
					// equals the latest WWW progress value.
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
  
	/// <summary>
	/// Restarts the download phase from the saved index without fetching a new server index, on a
	/// worker thread, if any record reports NeedUpdate; the return value says whether a thread was
	/// started.
	/// </summary>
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

	/// <summary>
	/// Taken by the worker's wait loops while they read state.
	/// </summary>
	private object locker = new object();
}
