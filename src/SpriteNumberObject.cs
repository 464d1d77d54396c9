public class SpriteNumberObject { }
