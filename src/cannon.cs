public class cannon : UnityEngine.MonoBehaviour { }
