public class PathAgentComponent { }
