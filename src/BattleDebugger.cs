/*
 * Keeps one lazily made BattleDebugger. Init writes a single Debug.Log with the battle type and
 * stage, then one line per unit of both sides.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// Battle debug log (Instance): with Battle_Debug on in the config, Init logs the line-ups of the
/// battle that starts.
/// </summary>
public class BattleDebugger
{
    private static BattleDebugger mInstance;

    public static BattleDebugger Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new BattleDebugger();
            }
            return mInstance;
        }
    }

    public void Init()
    {
        // Nothing is logged unless the config flag is on and a battle manager exists.
        if (!Config.Get().Battle_Debug || BattleManager.share == null)
        {
            return;
        }
        StringBuilder sb = new StringBuilder();
        sb.Append("battle ").Append(BattleStatus.battleType).Append(" stage ").Append(GameRuntimeData.currentStage).Append('\n');
        Append(sb, "self", BattleManager.share.playerlist);
        Append(sb, "enemy", BattleManager.share.enemylist);
        Debug.Log(sb.ToString());
    }

    private static void Append(StringBuilder sb, string side, System.Collections.Generic.List<BattlePlayer> list)
    {
        foreach (BattlePlayer p in list)
        {
            if (p == null)
            {
                continue;
            }
            // Each line reads, for example, "self <name> card <id> life <current>/<max>"; null
            // entries are skipped.
            sb.Append(side).Append(' ').Append(p.runtimeData.name).Append(" card ").Append(p.card.card_id)
                .Append(" life ").Append(p.runtimeData.LIFE).Append('/').Append(p.runtimeData.get_life_max()).Append('\n');
        }
    }
}
