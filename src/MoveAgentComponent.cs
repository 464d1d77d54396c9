public class MoveAgentComponent { }
