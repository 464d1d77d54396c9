public class BattleNetView { }
