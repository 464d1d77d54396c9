public class StageObject_Boss { }
