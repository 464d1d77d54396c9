public class BattleDebugger { }
