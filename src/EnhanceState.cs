public class EnhanceState { }
