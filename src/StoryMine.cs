public class StoryMine { }
