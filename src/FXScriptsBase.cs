public class FXScriptsBase { }
