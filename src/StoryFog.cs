public class StoryFog { }
