using UnityEngine;

public class RageBall
{   
    /// <summary>
    /// The orb follows the attacker from the start, and the rage is credited only when it arrives
    /// or times out.
    /// </summary>
    public static void Create(Vector3 position, BattlePlayer attacker, Transform parent, int rageValue)
    {
        var prefab = ResManager.LoadFXRes("scene/fx_nuqi");
        var fx = GameObject.Instantiate(prefab);
        fx.transform.parent = parent.transform;
        // Sets the world position to the hit point regardless of the parent.
        fx.transform.position = position;

        ParabolaMovement.Create(fx, attacker.gameObject, 0f, ()=>
        {
            StateBattleMain.share.AddRage(attacker.runtimeData.position, rageValue);
        });
    }
}
