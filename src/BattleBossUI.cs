public class BattleBossUI { }
