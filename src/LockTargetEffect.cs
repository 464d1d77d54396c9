/*
 * Marks the locked-on enemy with a single selection effect that follows the target's position
 * every frame. Create spawns the effect through FXFactory and fills in its references; SetTarget
 * moves it to another enemy and restarts its particles, and Hide stops and deactivates it until
 * the next SetTarget.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class LockTargetEffect : MonoBehaviour
{
    private BattlePlayer _target;

    protected GameObject getObject;
    protected Transform getTransform;
    protected ParticleSystem[] m_particles;

    public static LockTargetEffect Create(BattlePlayer target)
    {
        if (ContentTester.Get != null && ContentTester.Get.kill_fx) return null;
        // The marker sits at the top of the target's bounds: extents.y times the y part of the
        // target's world up, so an upright target with extents.y of 1 lifts it by 1.
        var pos = target.get_transform.position;
        var dir = target.get_transform.TransformDirection(Vector3.up);
        pos.y +=target.bounds.extents.y *dir.y;
        var fx = FXFactory.CreateSimpleFX(pos, Vector3.zero, "select/fx_enemy2");
        if (fx)
        {
            fx.name = "LockTargetEffect";
            var lte = fx.AddComponent<LockTargetEffect>();
            lte.getObject = fx;
            lte.getTransform = fx.transform;
            lte._target = target;
            lte.m_particles = fx.GetComponentsInChildren<ParticleSystem>();
            return lte;
        }
        return null;
    }

    /// <summary>
    /// Reassigning the same target does nothing, so the particles are not restarted on every call.
    /// </summary>
    public void SetTarget(BattlePlayer target)
    {
        if (_target == target) return;
        this.getObject.SetActive(true);
        _target = target;
        // Stopping and then playing restarts the particles from the beginning for the new target.
        GenericHelper.PlayParticles(m_particles, false);
        GenericHelper.PlayParticles(m_particles, true);
        SetUpdate();
    }

    public void Hide()
    {
        GenericHelper.PlayParticles(m_particles, false);
        getObject.SetActive(false);
        _target = null;
    }

    private void Update()
    {
        SetUpdate();
    }

    public void SetUpdate()
    {
        // A hidden marker has no target and stays where it was.
        if (_target == null) return;
        var pos = _target.get_transform.position;
        var dir = _target.get_transform.TransformDirection(Vector3.up);
        pos.y += _target.bounds.extents.y * dir.y;
        this.getTransform.position = pos;
    }

    public void DestroyMe()
    {
        Destroy(this.gameObject);
    }
}
