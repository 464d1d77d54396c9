public class CameraStateMain { }
