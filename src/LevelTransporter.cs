/// <summary>
/// Scene marker of a transport point of a zone (its id within the zone). Heroes start at one and
/// arrive at one; the working portal is the LevelTransporterImpl put on it.
/// </summary>
public class LevelTransporter : Spawn
{
}
