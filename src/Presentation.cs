public class Presentation { }
