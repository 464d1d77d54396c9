/*
 * Run mode choices; Default is zero, the value of an unset field.
 */
namespace SERVER
{
	public enum Option_Run_mode
	{
		Default,
		Local,
		Funda,
		Egypt,
		Taiou,
		Nule,
		Shill,
		Lab,
		Php,
		NClient,
		AllWifi
	}
}
