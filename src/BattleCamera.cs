public class BattleCamera { }
