using UnityEngine;

/// <summary>
/// Scene marker of a weather effect (rain, snow, ...), named after its effect; WeatherImpl turns it
/// on for the zones whose transport point asks for it.
/// </summary>
public class Weather : MonoBehaviour
{
}
