public class eff_judgement_getnum : UnityEngine.MonoBehaviour { }
