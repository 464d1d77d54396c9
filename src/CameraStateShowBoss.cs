public class CameraStateShowBoss { }
