/*
 * Get attaches the component once, so later lookups on the same object share its cached image and
 * model name. SetModel builds the HeroImage animation on its first call and afterwards swaps the
 * model only when the name differs; it then shows the model and both marks. SetHp fills the life
 * bar, and ResetSlot hides the model and the marks.
 */
using UnityEngine;

/// <summary>
/// One enemy place of the crusade and tower scenes: the enemy's model, its life bar (enemy_hp)
/// and the dead mark (sprite_died).
/// </summary>
public class CrusadeEnemySlot : MonoBehaviour
{
    private HeroImage mHeroImage;
    private string mModel;

    public static CrusadeEnemySlot Get(GameObject go)
    {
        CrusadeEnemySlot slot = go.GetComponent<CrusadeEnemySlot>();
        if (slot == null)
        {
            slot = go.AddComponent<CrusadeEnemySlot>();
        }
        return slot;
    }

    public void SetModel(string model, Card2pb.Card card = null, bool alive = true)
    {
        if (mHeroImage == null)
        {
            mHeroImage = gameObject.GetComponent<HeroImage>();
            if (mHeroImage == null)
            {
                mHeroImage = gameObject.AddComponent<HeroImage>();
            }
            mHeroImage.type = HeroImage.Type.ANIMATION;
            // Only the first call adds and initialises the HeroImage; later calls reuse it through
            // Change.
            mHeroImage.Init(gameObject, model, true, 1f, "_normal", true, 3005);
        }
        else if (mModel != model)
        {
            mHeroImage.Change(gameObject, model, true, 1f, "_normal");
        }
        mModel = model;
        mHeroImage.Show();
        // Both marks stay active: the scenes look them up among the active children to place them.
        SetActive("enemy_hp", true);
        SetActive("sprite_died", true);
        // Death shows by enabling the sprite while its object stays active: alive false turns the
        // sprite on, alive true turns it off.
        transform.Find("sprite_died").GetComponent<UISprite>().enabled = !alive;
    }

    public void SetHp(float rate)
    {
        Transform hp = transform.Find("enemy_hp");
        if (hp == null)
        {
            return;
        }
        UISlider slider = hp.GetComponent<UISlider>();
        if (slider != null)
        {
            // Clamp01 keeps the bar in 0..1, so a rate of 1.3 shows full and -0.2 shows empty.
            slider.value = Mathf.Clamp01(rate);
        }
    }

    public void ResetSlot()
    {
        if (mHeroImage != null)
        {
            mHeroImage.Hide();
        }
        // mModel is kept, so a later SetModel with the same name shows the image again without
        // calling Change.
        SetActive("enemy_hp", false);
        SetActive("sprite_died", false);
    }

    private void SetActive(string name, bool active)
    {
        Transform t = transform.Find(name);
        if (t != null)
        {
            t.gameObject.SetActive(active);
        }
    }
}
