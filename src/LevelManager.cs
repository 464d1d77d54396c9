public class LevelManager { }
