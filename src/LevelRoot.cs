public class LevelRoot : UnityEngine.MonoBehaviour { }
