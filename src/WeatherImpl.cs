public class WeatherImpl { }
