/*
 * Brings the local game-info tables up to the versions in the server's system response and then
 * moves on to entering the game. OnEnter compares each server version with
 * GameInfoDatabase.gameversion and queues a name-plus-version entry for each newer table; a newer
 * config version queues badword too. In normal mode the queue is handed to
 * FileManager.UpdateGameInfo with decodeGameInfo as its callback, and OnUpdate polls FileManager's
 * state for progress, errors and completion. In debug-zip mode, UpdateDownload requests each table
 * over HTTP, one after another, chaining through its own success callback. NextState copies the
 * server versions into gameversion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Card2pb;

public class StateLoadingCheckGameInfo : SceneState
{
    /// <summary>
    /// This state's own tracker, kept apart from FileManager's state. Updating enables progress and
    /// error handling, and UpdateError waits for FileManager to return to DownloadFiles.
    /// </summary>
    enum State
    {
        Init,
        Updating,
        UpdateError,
        Done
    }

    private panel_download ui;
    /// <summary>
    /// Set at the start of every decode and cleared only on full success. A DownloadFileError
    /// raised while it is set therefore picks RetryRequest instead of RetryDownload.
    /// </summary>
    private bool decodeError;
    /// <summary>
    /// The type last passed to decodeGameInfo, reused by RetryRequest.
    /// </summary>
    private string gameInfoType;

    readonly System.Collections.Generic.Queue<string> mDownloadQueue = new System.Collections.Generic.Queue<string>();
    private State state;
    /// <summary>
    /// Queue length when OnEnter finishes queuing, used as the progress denominator.
    /// </summary>
    private int total;

    private float orignX = 0;

    protected static StateLoadingCheckGameInfo mShare;
    public static StateLoadingCheckGameInfo share { get { return mShare; } }

    public override void OnEnter()
    {
        mShare = this;
        state = State.Init;

        ui = uiParent.GetComponent<panel_download>();

        ui.label_status.text = MLString.Text00463;

        SystemResponse response = StateLoading.share.systemResponse;
        // Read before the comparisons below, so gameversion holds the saved local versions.
        GameInfoDatabase.ReadLocalData();
        StateDrawCard.ClearListTable();

        if (response.gbase_version > GameInfoDatabase.gameversion.gbase)
        {
            mDownloadQueue.Enqueue("base" + response.gbase_version);
        }

        if (response.story_version > GameInfoDatabase.gameversion.story)
        {
            mDownloadQueue.Enqueue("story" + response.story_version);
        }

        if (response.reward_version > GameInfoDatabase.gameversion.reward)
        {
            mDownloadQueue.Enqueue("reward" + response.reward_version);
        }

        if (response.config_version > GameInfoDatabase.gameversion.config)
        {
            mDownloadQueue.Enqueue("config" + response.config_version);
            // badword has no version of its own and follows config_version.
            mDownloadQueue.Enqueue("badword" + response.config_version);
        }

        if (response.sign_version > GameInfoDatabase.gameversion.sign)
        {
            mDownloadQueue.Enqueue("sign" + response.sign_version);
        }

        if (response.equip_version > GameInfoDatabase.gameversion.equip)
        {
            mDownloadQueue.Enqueue("equip" + response.equip_version);
        }

        debugLog(response);

        // Local versions are set to the server's in NextState, once every table is fetched; they
        // are saved in OnLeave.

        total = mDownloadQueue.Count;
        // With nothing newer, the state goes straight on without showing progress.
        if (total == 0)
        {
            NextState();
        }
        else
        {
            state = State.Updating;

            ui.slider_progressbar.gameObject.SetActive(true);
            ui.label_tip.text = MLString.Text00469;

            // Resting x of the loading effect; OnUpdate moves it right of this in proportion to
            // progress.
            orignX = ui.pgo_fx_loading.transform.localPosition.x;

            if (Config.Get().DebugMakeGameInfoZips)
            {
                UpdateDownload();
            }
            else
            {
                FileManager.Get().UpdateGameInfo(mDownloadQueue, decodeGameInfo);
            }
        }
    }

    /// <summary>
    /// Matching is by substring, in this order, so "story12" resolves to the story URL; a name
    /// matching none gives an empty string.
    /// </summary>
    string getGameInfoUrl(string gameInfoType)
    {
        if (gameInfoType.Contains("base"))
        {
            return WWWURL.baseInfo;
        }
        else if (gameInfoType.Contains("story"))
        {
            return WWWURL.story;
        }
        else if (gameInfoType.Contains("reward"))
        {
            return WWWURL.rewardInfo;
        }
        else if (gameInfoType.Contains("config"))
        {
            return WWWURL.config;
        }
        else if (gameInfoType.Contains("badword"))
        {
            return WWWURL.badword;
        }
        else if (gameInfoType.Contains("sign"))
        {
            return WWWURL.signInfo;
        }
        else if (gameInfoType.Contains("equip"))
        {
            return WWWURL.equipInfo;
        }

        return string.Empty;
    }

    /// <summary>
    /// Each successful request calls this again, so the queue drains one table at a time. An empty
    /// queue ends the step, and any failure goes to QuitApp.
    /// </summary>
    void UpdateDownload()
    {
        if (mDownloadQueue.Count == 0)
        {
            NextState();
            return;
        }

        string gameInfoType = mDownloadQueue.Dequeue();
        RequestGameInfo(gameInfoType, UpdateDownload, QuitApp);
    }

    /// <summary>
    /// The table is picked by comparing the resolved URL, and the bytes are unzipped first when
    /// UseCompressResponse is on. A URL that matches no table leaves deserializeSucceed false, so
    /// onFailed runs.
    /// </summary>
    void RequestGameInfo(string gameInfoType, Action onSucceed, Action onFailed)
    {
        string url = getGameInfoUrl(gameInfoType);

        WWWRequestHelper.SendRequest(url, string.Empty, (JPParser jp) =>
        {
            byte[] data = jp.request.www.bytes;
            if (Config.Get().UseCompressResponse)
            {
                data = Ionic.Zlib.ZlibStream.UncompressBuffer(jp.request.www.bytes);
            }

            bool deserializeSucceed = false;
            if (url.CompareTo(WWWURL.baseInfo) == 0)
            {
                deserializeSucceed = GameInfoDatabase.Deserialize(data, ref GameInfoDatabase.info);
            }
            else if (url.CompareTo(WWWURL.story) == 0)
            {
                deserializeSucceed = GameInfoDatabase.Deserialize(data, ref GameInfoDatabase.info_story);
            }
            else if (url.CompareTo(WWWURL.rewardInfo) == 0)
            {
                deserializeSucceed = GameInfoDatabase.Deserialize(data, ref GameInfoDatabase.rewards);
            }
            else if (url.CompareTo(WWWURL.config) == 0)
            {
                deserializeSucceed = GameInfoDatabase.Deserialize(data, ref GameInfoDatabase.gameinfoConfig);
            }
            else if (url.CompareTo(WWWURL.badword) == 0)
            {
                deserializeSucceed = GameInfoDatabase.Deserialize(data, ref GameInfoDatabase.badword);
            }
            else if (url.CompareTo(WWWURL.signInfo) == 0)
            {
                deserializeSucceed = GameInfoDatabase.Deserialize(data, ref GameInfoDatabase.sign);
            }
            else if (url.CompareTo(WWWURL.equipInfo) == 0)
            {
                deserializeSucceed = GameInfoDatabase.Deserialize(data, ref GameInfoDatabase.equip);
            }

            if (deserializeSucceed)
            {
                if (onSucceed != null)
                {
                    onSucceed();
                }
            }
            else
            {
                if (onFailed != null)
                {
                    onFailed();
                }
            }
        });
    }

    /// <summary>
    /// Shows an error box whose close action quits the application.
    /// </summary>
    void QuitApp()
    {
        MessageBoxMgr.instance.PopError(MLString.Text00464, MLString.Text00465, UnityEngine.Application.Quit);
    }

    /// <summary>
    /// Logs each table as server version / local version.
    /// </summary>
    static void debugLog(SystemResponse systemResponse)
    {
        string log = @"Version Compare please see below:
gbase:{0}
stroy:{1}
reward:{2}
sign:{3}
config:{4}
equip:{5}";
        Logger.Out(string.Format(log, 
        systemResponse.gbase_version + "/" + GameInfoDatabase.gameversion.gbase,
        systemResponse.story_version + "/" + GameInfoDatabase.gameversion.story,
        systemResponse.reward_version + "/" + GameInfoDatabase.gameversion.reward,
        systemResponse.sign_version + "/" + GameInfoDatabase.gameversion.sign,
        systemResponse.config_version + "/" + GameInfoDatabase.gameversion.config,
        systemResponse.equip_version + "/" + GameInfoDatabase.gameversion.equip)
        , LogLevel.DEBUG);
    }

    public override void OnLeave()
    {
        state = State.Done;
            // Stops FileManager whichever way the state is left.
            FileManager.Get().Stop();
        ui.slider_progressbar.gameObject.SetActive(false);
        // Saves the versions set in NextState along with any tables decoded.
        GameInfoDatabase.SaveLocalData();
    }

    public override void OnUpdate()
    {
        // Debug progress counts the entries already taken from the queue; for example, total 4
        // with 1 left shows 3 of 4 and a value of 0.75.
        if (Config.Get().DebugMakeGameInfoZips)
        {
            //for test
            int now = total - mDownloadQueue.Count;
            ui.slider_progressbar.value = (float)now / total;
            ui.label_info.text = string.Format(MLString.TextCrusadeCurrentWave, now, total);

            UISprite foreground = GenericHelper.FindChildWidgetByName<UISprite>(uiParent, "Foreground");
            if (foreground)
            {
                float fx_xmove = ui.slider_progressbar.value * foreground.width;
                ui.pgo_fx_loading.transform.localPosition = new UnityEngine.Vector3(orignX + fx_xmove, 0, 0);
            }
        }
        else
        {
            FileManager.State nowState = FileManager.Get().GetState();
            // NextState sets state to Done, so the Updating and UpdateError branches below are
            // skipped on that frame.
            if (nowState == FileManager.State.Done)
            {
                NextState();
            }

            if (state == State.Updating)
            {
                if (nowState == FileManager.State.DownloadFileError)
                {
                    // Both branches raise the same dialog; decodeError picks whether retry
                    // refetches the failed table over HTTP or restarts FileManager's download.
                    if (decodeError)
                    {
                        state = State.UpdateError;
                        MessageBoxMgr.instance.PopDialog(MLString.Text00461,
                            MLString.Error_FileDownload, MLString.Text00489, MLString.Text00213,
                            UnityEngine.Application.Quit, RetryRequest);
                    }
                    else
                    {
                        state = State.UpdateError;
                        MessageBoxMgr.instance.PopDialog(MLString.Text00461,
                            MLString.Error_FileDownload, MLString.Text00489, MLString.Text00213,
                            UnityEngine.Application.Quit, RetryDownload);
                    }
                }
                else
                {
                    // Progress is total minus the count GetGameInfoNum returns, with the slider
                    // and effect placed as in debug mode.
                    int now = total - FileManager.Get().GetGameInfoNum();
                    ui.slider_progressbar.value = (float)now / total;
                    ui.label_info.text = string.Format(MLString.TextCrusadeCurrentWave, now, total);

                    UISprite foreground = GenericHelper.FindChildWidgetByName<UISprite>(uiParent, "Foreground");
                    if (foreground)
                    {
                        float fx_xmove = ui.slider_progressbar.value * foreground.width;
                        ui.pgo_fx_loading.transform.localPosition = new UnityEngine.Vector3(orignX + fx_xmove, 0, 0);
                    }
                }
            }
            else if (state == State.UpdateError)
            {
                // After a retry, FileManager reporting DownloadFiles again puts this state back
                // into normal progress and error handling.
                if (nowState == FileManager.State.DownloadFiles)
                {
                    state = State.Updating;
                }
            }
        }      
    }

    /// <summary>
    /// Refetches the table named by gameInfoType over HTTP; on success FileManager is told to Skip,
    /// and on failure the app quits.
    /// </summary>
    void RetryRequest()
    {
        RequestGameInfo(gameInfoType, () =>
        {
            FileManager.Get().Skip();
        }, QuitApp);
    }

    void RetryDownload()
    {
        FileManager.Get().StartDownload();
    }

    /// <summary>
    /// Reached from both empty-queue paths and when FileManager reports Done. Setting state to Done
    /// ends OnUpdate's progress and error handling.
    /// </summary>
    void NextState()
    {
        SystemResponse response = StateLoading.share.systemResponse;
        GameInfoDatabase.gameversion.gbase = response.gbase_version;
        GameInfoDatabase.gameversion.story = response.story_version;
        GameInfoDatabase.gameversion.reward = response.reward_version;
        GameInfoDatabase.gameversion.config = response.config_version;
        GameInfoDatabase.gameversion.sign = response.sign_version;
        GameInfoDatabase.gameversion.equip = response.equip_version;
        state = State.Done;
        StateLoading.share.ToLoadingEnterGame();
    }


    /// <summary>
    /// Reads documents/&lt;type&gt;, zlib-uncompresses it, deserializes it into the table named by
    /// type and deletes the file. It returns 0 on success. The other codes are: 11 read threw, 12
    /// empty file, 13 decompress threw, 14 empty output, 15 deserialize threw, 16 deserialize
    /// returned false or no type matched.
    /// </summary>
    Int32 decodeGameInfo(string type)
    {
        // Set first, so every early return leaves it true.
        decodeError = true;
        gameInfoType = type;
        byte[] fileBytes;
        byte[] uncompressed;
        string path = AppInfo.Get().GetPath("documents/" + type);
        try
        {
            fileBytes = File.ReadAllBytes(path);            
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogException(ex);
            return 11;
        }
        if (fileBytes == null || fileBytes.Length <= 0)
        {
            return 12;
        }
        try
        {
            uncompressed = Ionic.Zlib.ZlibStream.UncompressBuffer(fileBytes);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogException(ex);
            return 13;
        }
        if (uncompressed == null || uncompressed.Length <= 0)
        {
            return 14;
        }
        Boolean succeed = false;
        try
        {
            if (type == "base")
            {
                succeed = GameInfoDatabase.Deserialize(uncompressed, ref GameInfoDatabase.info);
            }
            else if (type == "story")
            {
                succeed = GameInfoDatabase.Deserialize(uncompressed, ref GameInfoDatabase.info_story);
            }
            else if (type == "reward")
            {
                succeed = GameInfoDatabase.Deserialize(uncompressed, ref GameInfoDatabase.rewards);
            }
            else if (type == "config")
            {
                succeed = GameInfoDatabase.Deserialize(uncompressed, ref GameInfoDatabase.gameinfoConfig);
            }
            else if (type == "badword")
            {
                succeed = GameInfoDatabase.Deserialize(uncompressed, ref GameInfoDatabase.badword);
            }
            else if (type == "sign")
            {
                succeed = GameInfoDatabase.Deserialize(uncompressed, ref GameInfoDatabase.sign);
            }
            else if (type == "equip")
            {
                succeed = GameInfoDatabase.Deserialize(uncompressed, ref GameInfoDatabase.equip);
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogException(ex);
            return 15;
        }
        if (succeed == false)
        {
            return 16;
        }
        try
        {
            // The file is removed only after a successful decode; a failed delete is logged and
            // does not change the result.
            File.Delete(path);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogException(ex);
        }
        decodeError = false;
        return 0;
    }
}
