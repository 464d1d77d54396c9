public class LevelTransporterImpl : UnityEngine.MonoBehaviour { }
