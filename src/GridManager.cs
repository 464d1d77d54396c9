public class GridManager { }
