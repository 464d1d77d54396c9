/*
 * Three-way language option; Default is the zero value.
 */
namespace SERVER
{
	public enum Option_Lang_mode
	{
		Default,
		YES,
		No
	}
}
