public class BattleEvent { }
