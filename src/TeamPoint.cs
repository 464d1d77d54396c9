/*
 * Holds the scene objects for one team position: its hero model, a normal and a lit floor plane,
 * and selection flags. Its methods wrap null checks on heroModel and its model, and switch between
 * the two planes. Being a struct, copies share the referenced objects, but each copy keeps its own
 * bool flags.
 */
using UnityEngine;

public struct TeamPoint
{
    public GameObject parent;
    public GameObject plane;
    public GameObject planeLight;
    public HeroModel heroModel;
    public bool isTemporary;
    public bool isModelSelected;
    public bool isRaySelected;

    public bool haveModel()
    {
        if (heroModel == null)
            return false;
        return heroModel.model != null;
    }

    /// <summary>
    /// Unlike the other checks, this reads heroModel on both points with no null test, so both must
    /// have one.
    /// </summary>
    public bool haveOneModel(TeamPoint tp)
    {
        return heroModel.model == tp.heroModel.model;
    }

    public bool isSelf(Transform other)
    {
        if (heroModel == null)
        {
            return false;
        }
        if (heroModel.model == null)
        {
            return false;
        }

        return other == heroModel.model.transform;
    }

    public void DestroyModel()
    {
        if (heroModel != null)
            heroModel.DestroyModel();
    }

    public UserCardData GetUCD()
    {
        if (heroModel == null)
            return null;
        return heroModel.UserCardData;
    }

    public void SetPlayerPosition(Vector3 pos)
    {
        if (heroModel != null && heroModel.model != null)
            heroModel.model.transform.position = pos;
    }

    /// <summary>
    /// True only when a heroModel exists without a model; a missing heroModel gives false, so this
    /// is not the inverse of CheckModel.
    /// </summary>
    public bool CheckNoModel()
    {
        if (heroModel == null)
            return false;
        if (heroModel.model == null)
            return true;
        return false;
    }

    public bool CheckModel()
    {
        if (heroModel == null)
            return false;
        if (heroModel.model == null)
            return false;

        return true;
    }

    public bool CheckId(int id)
    {
        if (heroModel == null)
            return false;
        if (heroModel.userCardId == id)
            return true;

        return false;
    }

    /// <summary>
    /// Shows planeLight in place of plane; each one is skipped if unset or destroyed, through
    /// Unity's object truth test.
    /// </summary>
    public void SetLight()
    {
        if (plane) plane.SetActive(false);
        if (planeLight) planeLight.SetActive(true);
    }

    /// <summary>
    /// Reverses SetLight, showing plane and hiding planeLight.
    /// </summary>
    public void HideLight()
    {
        if (plane) plane.SetActive(true);
        if (planeLight) planeLight.SetActive(false);
    }
}
