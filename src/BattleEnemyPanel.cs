public class BattleEnemyPanel { }
