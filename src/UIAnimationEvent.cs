/*
 * Plays a scale-out animation on a UI object; an animation event then walks up the parents to
 * destroy the nearest object tagged as a temporary state.
 */
using UnityEngine;

public class UIAnimationEvent : MonoBehaviour
{
    public static void ScaleHide(GameObject go)
    {
        Animator animator = go.GetComponent<Animator>();
        if (null != animator)
        {
            animator.Play("ui_scaleHide");
        }
    }

    private void HideEvent_TempState()
    {
        Transform parentTrans = transform.parent;
        while (parentTrans != null)
        {
            if (TempState.mTag == parentTrans.tag)
            {
                parentTrans.SendMessage("DestroyMe");
                break;
            }
            parentTrans = parentTrans.parent;
        }
    }
}
