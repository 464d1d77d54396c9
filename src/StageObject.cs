public class StageObject { }
