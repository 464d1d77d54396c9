public class LevelTransporter : Spawn { }
