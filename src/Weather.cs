public class Weather : UnityEngine.MonoBehaviour { }
