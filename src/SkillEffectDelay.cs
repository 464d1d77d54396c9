public class SkillEffectDelay : UnityEngine.MonoBehaviour { }
