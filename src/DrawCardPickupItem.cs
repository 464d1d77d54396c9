/*
 * Shows a reward's texture for a pickup entry and, when the reward has a rim name, a rim sprite
 * around it.
 */
using UnityEngine;

public class DrawCardPickupItem : MonoBehaviour
{
    const float ICON_SCALE_IN_RIM = 0.88f;
    
    [SerializeField] private UITexture itemTexture;
    [SerializeField] private UISprite spriteRim;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void LoadIcon( int type, long itemId )
    {
        // Without an assigned texture nothing is loaded or changed.
        if (itemTexture == null) { return; }

        RewardInfo info = new RewardInfo();
        info.SetData((RewardType)type, itemId);
        itemTexture.mainTexture = ResManager.LoadTexture(info.ImageName);

        // If no rim sprite is assigned, the icon scale is left as it is.
        if (spriteRim != null) { 
            if (string.IsNullOrEmpty(info.RimName)) { 
                spriteRim.gameObject.SetActive(false);
                itemTexture.transform.localScale = Vector3.one;
            } else {
                spriteRim.gameObject.SetActive(true);
                spriteRim.spriteName = info.RimName;
                itemTexture.transform.localScale = new Vector3(ICON_SCALE_IN_RIM, ICON_SCALE_IN_RIM, ICON_SCALE_IN_RIM);
            }
        }
    }
}
