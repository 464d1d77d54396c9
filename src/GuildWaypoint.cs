public class GuildWaypoint : UnityEngine.MonoBehaviour { }
