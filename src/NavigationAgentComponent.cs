public class NavigationAgentComponent { }
