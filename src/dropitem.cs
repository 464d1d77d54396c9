public class dropitem : UnityEngine.MonoBehaviour { }
