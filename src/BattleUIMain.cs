using UnityEngine;

/// <summary>
/// The battle's status bar on the battle UI (share): the clock of the battle time (crosstime
/// seconds; a pick-up may add time), the wave and the kill counts. When the clock runs out during
/// play the battle is timed out.
/// </summary>
public class BattleUIMain : MonoBehaviour
{
    public static BattleUIMain share;

    public double crosstime;
    public bool battleTimeout;

    private float mPassed;
    private int mWave = 1;
    private int mKills;
    private int mZones;
    private UILabel mTimeLabel;
    private UILabel mWaveLabel;
    private UILabel mKillLabel;

    public static BattleUIMain Attach(GameObject root)
    {
        BattleUIMain ui = root.GetComponent<BattleUIMain>();
        if (ui == null)
        {
            ui = root.AddComponent<BattleUIMain>();
        }
        share = ui;
        ui.crosstime = BattleStatus.crosstime;
        ui.mTimeLabel = GenericHelper.FindChildWidgetByName<UILabel>(root, "label_time", true);
        ui.mWaveLabel = GenericHelper.FindChildWidgetByName<UILabel>(root, "label_wave", true);
        ui.mKillLabel = GenericHelper.FindChildWidgetByName<UILabel>(root, "label_kill", true);
        ui.Refresh();
        return ui;
    }

    public int GetTimePassed()
    {
        return (int)mPassed;
    }

    public void NextWave()
    {
        mWave++;
        Refresh();
    }

    public void KillOne()
    {
        mKills++;
        Refresh();
    }

    /// <summary>
    /// A zone is passed: the next one starts from its first wave.
    /// </summary>
    public void Pass()
    {
        mZones++;
        mWave = 1;
        Refresh();
    }

    void Update()
    {
        if (StateBattleMain.share == null || StateBattleMain.share.get_status != StateBattleMain.Status.GamePlay)
        {
            return;
        }
        if (BattleManager.share == null || BattleManager.share.pauseGame)
        {
            return;
        }
        mPassed += Time.deltaTime;
        if (!battleTimeout && crosstime > 0 && mPassed >= crosstime)
        {
            battleTimeout = true;
            BattleManager.share.SetBattleTimeout();
        }
        Refresh();
    }

    private void Refresh()
    {
        if (mTimeLabel != null)
        {
            int left = Mathf.Max(0, (int)(crosstime - mPassed));
            mTimeLabel.text = string.Format("{0:D2}:{1:D2}", left / 60, left % 60);
        }
        if (mWaveLabel != null)
        {
            mWaveLabel.text = mWave.ToString();
        }
        if (mKillLabel != null)
        {
            mKillLabel.text = mKills.ToString();
        }
    }
}
