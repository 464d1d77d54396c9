public class FloatJoystick { }
