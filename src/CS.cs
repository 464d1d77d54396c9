public class CS { }
