/*
 * World position choices; Dafault is zero, the value of an unset field.
 */
namespace SERVER
{
	public enum Option_WorldPos_mode
	{
		Dafault,
		Funda,
		Egy,
		Taioku,
		NuclearL,
		Shilb
	}
}
