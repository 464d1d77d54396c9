public class BattleUserLost { }
