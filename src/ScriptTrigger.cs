public class ScriptTrigger { }
