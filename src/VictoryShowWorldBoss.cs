/// <summary>
/// Win screen of a world boss fight (prefab uiroot_win_pve_2d): the damage dealt and the world
/// boss score gained. OK leaves the battle.
/// </summary>
public class VictoryShowWorldBoss : VictoryShowWin
{
    protected override void Show()
    {
        arenawin win = ShowFirstLine(MLString.union_boss_BenCiShangHai, Damage().ToString());
        win.label_title_2.text = MLString.Score;
        win.label_2a.text = BattleStatus.worldBossResponse != null ? "+" + BattleStatus.worldBossResponse.add_score : string.Empty;
        win.label_2b.text = string.Empty;
        ShowOk(QuitBattle);
    }

    /// <summary>
    /// The damage dealt in this fight: the boss's life when it began less the life left, which the
    /// battle keeps in StateWorldBossMainPanel.BossDamage (0 once it is killed). The life it began
    /// with is the part of its whole life it had left then (WorldBossInfoCurrentBoss.attack_hp), its
    /// whole life that of the story's boss enemy at the boss's level, as the boss screen reads them.
    /// </summary>
    private static int Damage()
    {
        Card2pb.WorldBossInfo info = StateWorldBossMainPanel.WorldBossInfoCurrentBoss;
        Card2pb.WorldBoss boss = GameInfoDatabase.FindWorldBoss(info.id);
        Card2pb.Enemy enemy = null;
        if (boss != null)
        {
            // the story's last boss enemy, as the boss screen takes it
            foreach (Card2pb.StoryEnemy storyEnemy in GameInfoDatabase.info_story.storyEnemy.FindAll(x => x.story_id == boss.story_id))
            {
                Card2pb.Enemy e = GameInfoDatabase.FindEnemy(storyEnemy.enemy_id);
                if (e != null && e.is_boss == 1)
                {
                    enemy = e;
                }
            }
        }
        if (enemy == null)
        {
            return 0;
        }
        int whole = (int)enemy.life + (int)enemy.life_grow * boss.level;
        return (int)(whole * info.attack_hp) - StateWorldBossMainPanel.BossDamage;
    }
}
