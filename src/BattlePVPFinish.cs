public class BattlePVPFinish { }
