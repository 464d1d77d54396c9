public class GuildSpawner : UnityEngine.MonoBehaviour { }
