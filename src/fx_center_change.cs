public class fx_center_change : UnityEngine.MonoBehaviour { }
