public class GridArea : UnityEngine.MonoBehaviour { }
