public class ButSkill : UnityEngine.MonoBehaviour { }
