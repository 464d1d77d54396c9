public class Node { }
