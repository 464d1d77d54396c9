/*
 * Runs the data-package check and download step of the loading sequence by polling FileManager
 * each frame and showing the progress on the download panel. OnEnter points FileManager at the
 * package URL from the shared system response. It then starts a forced update, resumes an earlier
 * one, or moves straight on to the game-info check. OnUpdate then runs a small step machine:
 * UserConfirm waits for FileManager to ask for confirmation and shows a size prompt,
 * UserConfirmWaiting idles while that prompt is open, and DataDownloading refreshes tips, byte
 * counts and the progress bar until FileManager reports Done or an error. The error boxes either
 * quit the application or call Retry, which restarts the download and returns to DataDownloading.
 */
using UnityEngine;
using Card2pb;
using System.IO;

public class StateLoadingCheckData : SceneState
{
    /// <summary>
    /// Steps that OnUpdate switches on. None makes OnUpdate do nothing, which is how the state
    /// stops polling after leaving, quitting or showing an error box.
    /// </summary>
    enum Step
	{
		None,
		UserConfirm,
        UserConfirmWaiting,
        DataDownloading,
	}

    private panel_download ui;
    Step mStep;
    /// <summary>
    /// Tips shown in turn by UpdateDownloadTips, one every TIPS_SWITCH_TIME seconds.
    /// </summary>
    private string[] m_downloadTips =
    {
        MLString.Text00469,
        MLString.Text00470,
        MLString.Text00471,
        MLString.Text00472,
        MLString.Text00473,
        MLString.Text00474
    };
    private int m_tipsIdx = 0;
    /// <summary>
    /// Starts at the full interval, so the first tip appears on the first download frame instead of
    /// after six seconds.
    /// </summary>
    private float m_tipsTimeDelta = TIPS_SWITCH_TIME;
    private const float TIPS_SWITCH_TIME = 6f;
    /// <summary>
    /// NowTotalBytes as seen on the previous frame; UpdateDownloadInfo subtracts it to get how much
    /// arrived this frame.
    /// </summary>
    private int totalBytes;
    /// <summary>
    /// Bytes gathered since the info label last refreshed; they are shown as the amount for that
    /// roughly one-second window and then reset to zero.
    /// </summary>
    private int deltaBytes;
    private float m_infoTimeDelta = 1f;
    private const float INFO_TIME = 1f;

    /// <summary>
    /// Resting x position of the loading effect, captured when the download starts; the effect is
    /// placed right of it in proportion to progress.
    /// </summary>
    private float orignX = 0;

    protected static StateLoadingCheckData mShare;
    public static StateLoadingCheckData share{get{return mShare;}}
    public override void OnEnter()
    {
        mShare = this;

        ui = uiParent.GetComponent<panel_download>();

        SystemResponse response = StateLoading.share.systemResponse;
        WWWURL.pkg_addr = response.data_package_url;
        FileManager.Get().SetUri(WWWURL.pkg_addr);
        Logger.Out("pkg_addr = " + WWWURL.pkg_addr, LogLevel.DEBUG);

        int version = response.packet_version;
        int totalbytes = response.packet_size;

        //for test
        version = response.packet_version;
        totalbytes = response.packet_size;

        if (version == 0)
        {
            Debug.LogWarning("版本号为0, 请检查是否在服务器上更新版本");
        }

        // Only a server version above the local one forces an update. An equal or lower version
        // falls through to ResumeUpdateData. Both update paths go to UserConfirm, where OnUpdate
        // waits on FileManager's state.
        if (version > FileManager.Get().GetVersion())
        {
            //强制更新
            FileManager.Get().UpdateData(version, totalbytes);
            mStep = Step.UserConfirm;
        }
       else if (FileManager.Get().ResumeUpdateData())
        {
            //之前下载过还原fileload
            //还原过程中fil效验失败
            mStep = Step.UserConfirm;
        }
        else
        {
            NextState();
        }

    }

    void NextState()
    {
        StateLoading.share.ToLoadingCheckGameInfo();     
    }

    /// <summary>
    /// Units step by 1024, for example 500 gives "500B", 1536 gives "1.5KB" and 3145728 gives
    /// "3.0MB".
    /// </summary>
    string GetSizeString(int bytes)
    {
        if (bytes < 1024)
        {
            return string.Format("{0}B", bytes);
        }
        else if (bytes < 1024 * 1024)
        {
            return string.Format("{0:0.0}KB", bytes / 1024.0f);
        }
        return string.Format("{0:0.0}MB", bytes / 1024.0f / 1024.0f);
    }

    public override void OnUpdate()
    {
        switch (mStep)
        {
            // Any FileManager state other than these three leaves mStep unchanged, so the same
            // check repeats next frame.
            case Step.UserConfirm:
                FileManager.State nowState = FileManager.Get().GetState();
                if (nowState == FileManager.State.WaitUserConfirm)
                {
                    // UserConfirm moves mStep to UserConfirmWaiting, so the prompt is created only
                    // once.
                    UserConfirm();
                }
                else if (nowState == FileManager.State.DownloadIndexError)
                {
                    PopDownloadIndexError();
                }
                else if(nowState == FileManager.State.Done)
                {
                    //when Resume data.
                    NextState();
                }
                break;
            case Step.UserConfirmWaiting:
                break;
            case Step.DataDownloading:
                UpdateDownload();
                break;
            default:
                break;
        }
    }


    public override void OnLeave()
    {
        mStep = Step.None;
        ui.slider_progressbar.gameObject.SetActive(false);
    }
    
    private void UpdateDownload()
    {
        UpdateDownloadTips();

        FileManager.DownloadStats stats = FileManager.Get().GetDownloadStats();
        UpdateDownloadInfo(stats);
        UpdateSliderEffect(stats);

        FileManager.State nowState = FileManager.Get().GetState();
        // mStep is cleared before NextState so that no further download polling happens in this
        // state.
        if (nowState == FileManager.State.Done)
        {
            FileManager.Get().Stop();
            mStep = Step.None;
            NextState();
        }
        else if(nowState == FileManager.State.UpdateFileError)
        {
            // Clearing mStep stops polling, so the error box is raised once; the Retry callback
            // sets DataDownloading again.
            PopUpdateFileError();
            mStep = Step.None;
        }
        else if (nowState == FileManager.State.DownloadFileError)
        {
            PopDownloadFileError();
            mStep = Step.None;
        }
    }

    private void UpdateDownloadTips()
    {
        m_tipsTimeDelta += Time.deltaTime;

        if (m_tipsTimeDelta >= TIPS_SWITCH_TIME)
        {
            m_tipsTimeDelta = 0;
            // The index is checked before use, so with six tips the order runs 0 to 5 and then
            // wraps back to 0.
            if (m_tipsIdx >= m_downloadTips.Length)
            {
                m_tipsIdx = 0;
            }
            ui.label_tip.text = m_downloadTips[m_tipsIdx++];
        }
    }

    private void UpdateDownloadInfo(FileManager.DownloadStats stats)
    {
        m_infoTimeDelta += Time.deltaTime;

        // For example, a previous total of 10000 and a current total of 12500 add 2500 to the
        // window.
        deltaBytes += stats.NowTotalBytes - this.totalBytes;

        //protect
        if (stats.ProgressBytes > 0)
        {
            // A positive ProgressBytes is counted into the window as well, and the field is then
            // set to zero on the stats value passed in.
            deltaBytes += stats.ProgressBytes;
            stats.ProgressBytes = 0;
        }

        if (m_infoTimeDelta >= INFO_TIME)
        {
            m_infoTimeDelta = 0;
            // The localized text receives the done size, the total size, the done and total file
            // counts, and the bytes gathered in the last window.
            ui.label_info.text = string.Format(MLString.Text00475, GetSizeString(stats.NowTotalBytes),
                GetSizeString(stats.TotalBytes), stats.NowFileNum, stats.TotalFileNum, GetSizeString(deltaBytes));
            deltaBytes = 0;
        }

        // Stored for the next frame's difference.
        this.totalBytes = stats.NowTotalBytes;
    }

    private void UpdateSliderEffect(FileManager.DownloadStats stats)
    {
        // The float cast keeps this from being integer division, which would show 0 until the
        // download finished.
        ui.slider_progressbar.value = (float)stats.NowTotalBytes / stats.TotalBytes;

        UISprite foreground = GenericHelper.FindChildWidgetByName<UISprite>(uiParent, "Foreground");
        if (foreground)
        {
            // For example, a value of 0.4 and a foreground width of 500 place the effect 200 units
            // right of orignX.
            float fx_xmove = ui.slider_progressbar.value * foreground.width;
            ui.pgo_fx_loading.transform.localPosition = new Vector3(orignX + fx_xmove, 0, 0);
        }
    }

    /// <summary>
    /// An index error is fatal: the box shows FileManager's index error and quits when closed.
    /// </summary>
    private void PopDownloadIndexError()
    {
        FileManager.Get().Stop();
        MessageBoxMgr.instance.PopError(MLString.Text00461,
                string.Format(MLString.Text00462, FileManager.Get().UpdateIndexError), UnityEngine.Application.Quit);
        mStep = Step.None;
    }

    /// <summary>
    /// The only action offered is Retry.
    /// </summary>
    private void PopUpdateFileError()
    {
        //File Update Error
        MessageBoxMgr.instance.PopError(MLString.Text00461, MLString.Error_FileDownload, Retry, MLString.Text00213);
    }

    /// <summary>
    /// Restarts FileManager's download and resumes per-frame polling.
    /// </summary>
    private void Retry()
    {
        FileManager.Get().StartDownload();
        mStep = Step.DataDownloading;
    }

    private void Skip()
    {
        FileManager.Get().Skip();
        mStep = Step.DataDownloading;
    }

    /// <summary>
    /// Two choices: quit the application or call Retry.
    /// </summary>
    private void PopDownloadFileError()
    {
        //Network error
        MessageBoxMgr.instance.PopDialog(MLString.Text00461, MLString.Error_FileDownload,
            MLString.Text00489, MLString.Text00213, Application.Quit, Retry);
    }

    /// <summary>
    /// The prompt shows the total download size. A selection of 0 stops FileManager and quits, and
    /// any other value starts the download.
    /// </summary>
    private void UserConfirm()
    {
        FileManager.DownloadStats stats = FileManager.Get().GetDownloadStats();

        WarningBoxData wbd = new WarningBoxData();
        wbd.head = MLString.Text00458;
        wbd.body = string.Format(MLString.Text00459, GetSizeString(stats.TotalBytes));
        WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, wbd, (int select) =>
            {
                if (select == 0)
                {
                    FileManager.Get().Stop();
                    Application.Quit();
                    mStep = Step.None;
                }
                else
                {
                    mStep = Step.DataDownloading;
                    ui.label_status.text = MLString.Text00460;
                    ui.slider_progressbar.gameObject.SetActive(true);
                    // Read before StartDownload and before the first slider update, so the offset
                    // is measured from the effect's resting place.
                    orignX = ui.pgo_fx_loading.transform.localPosition.x;
                    FileManager.Get().StartDownload();
                }
            }
        );

        // Set once the box is created; OnUpdate then idles until the callback picks the next step.
        mStep = Step.UserConfirmWaiting;
    }
}
