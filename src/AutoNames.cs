/// <summary>
/// Names of the effects every battle uses, cached before it starts.
/// </summary>
public static class AutoNames
{
	public static readonly string[] commonfx =
	{
		"common/fx_appear",
		"common/fx_get_buff",
		"common/fx_recover",
		"common/fx_relive",
		"common/fx_skill_flash",
		"common/fx_transmit_once",
		"common/fx_transmit_loop",
		"common/fx_yujing_shadow",
	};
}
