using UnityEngine;

/// <summary>
/// Gadget holding a slot sprite, lock sprite and gem texture.
/// </summary>
public class gadget_gem_slot : Gadget
{
	public UISprite sprite_slot;
	public UISprite Sprite_Lock;
	public UITexture texture_gem;
}
