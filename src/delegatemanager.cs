/// <summary>
/// Groups delegate signatures as nested types: parameterless and int callbacks, object and
/// GameObject handlers, a generic lookup by int id, and battle death and damage events.
/// </summary>
public class DelegateManager
{
    public delegate void VoidDelegate();
	public delegate void VoidDelegate2(int n);    
    public delegate void ObjectDelegate(object obj);

    public delegate T FindT<T>(int id);
    public delegate void UIEventDelegate(UnityEngine.GameObject go);   
	
	public delegate void PlayerDeathDelegate(BattlePlayer player);
	public delegate void PlayerDamageDelegate(BattlePlayer attacker, BattlePlayer player, int lastlife);	
}
