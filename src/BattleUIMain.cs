public class BattleUIMain { }
