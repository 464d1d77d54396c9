using LuaInterface;

/// <summary>
/// Registers every *Wrap class of the project with a LuaState (as ToLua generates it): the global
/// classes first, then the UnityEngine module. The delegate tables of DelegateFactory are filled
/// here too, so Lua functions can be passed where C# delegates are expected.
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		L.BeginModule(null);
		dialogWrap.Register(L);
		sceneWrap.Register(L);
		EffectBaseCardInfoWrap.Register(L);
		SkillDataInfoWrap.Register(L);
		SkillEffectInfoWrap.Register(L);
		L.BeginModule("UnityEngine");
		UnityEngine_QueueModeWrap.Register(L);
		L.EndModule();
		L.EndModule();
		DelegateFactory.Init();
	}
}
