public class PickupObjects { }
