public class PathFinder { }
