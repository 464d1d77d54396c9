public class CameraFade { }
