public class TestFinder { }
