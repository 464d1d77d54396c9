public class SteeringAgentComponent { }
