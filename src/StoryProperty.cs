public class StoryProperty { }
