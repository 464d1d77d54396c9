public class BattleEventItem : UnityEngine.MonoBehaviour { }
