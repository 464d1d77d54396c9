public class BattleUpdate { }
