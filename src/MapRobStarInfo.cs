/*
 * Shows one guild on the star robbing map with its name, a stars label and a three-layer emblem,
 * and reports clicks through a callback with the guild config. Start caches the UI and the global
 * rob star config, then hides the object. UpdateConfig later fills the labels and shows the object
 * again, or keeps it hidden when given null. UpdateConfig relies on Start having set ui and
 * mRobStarConfig.
 */
using UnityEngine;

public class MapRobStarInfo : MonoBehaviour
{
    // Delegates
    public delegate void OnClickDelegate(Card2pb.SociatyConfig unionConfig);

    // 当前公会配置
    private unionicon ui = null;
    private Card2pb.SociatyConfig mSociatyConfig = null;
    private Card2pb.SociatyRobStarConfig mRobStarConfig = null;
    private UnionIconData mUnionIconData = null;
    private OnClickDelegate onClick = null;

    public static MapRobStarInfo Attach(GameObject go)
    {
        // Null input gives null; an existing component is reused instead of adding a second one.
        if (go == null) { return null; }
        MapRobStarInfo script = go.GetComponent<MapRobStarInfo>();
        if (script == null)
        {
            script = go.AddComponent<MapRobStarInfo>();
        }
        return script;
    }

    public Card2pb.SociatyConfig GetUnionConfig()
    {
        return this.mSociatyConfig;
    }

    public void SetOnClick(OnClickDelegate onClick)
    {
        this.onClick = onClick;
    }

    private void Start()
    {
        ui = gameObject.GetComponent<unionicon>();
        mUnionIconData = new UnionIconData();
        mRobStarConfig = GameInfoDatabase.gameinfoConfig.sociatyRobStarConfig;

        GenericHelper.NGUIOnClickSound(ui.btn_rob_star.gameObject, OnClick, string.Empty);
        ui.label_rob_num.text = string.Empty;
        ui.label_union_name.text = string.Empty;

        gameObject.SetActive(false);
    }

    private void OnClick(GameObject go)
    {
        // Passes the stored config, which is still null if UpdateConfig has not been called with
        // one.
        if (onClick != null)
        {
            onClick(mSociatyConfig);
        }
    }

    /// <summary>
    /// 初始化公会配置
    /// </summary>
    /// <param name="config">公会配置</param>
    public void UpdateConfig(Card2pb.SociatyConfig config)
    {
        this.mSociatyConfig = config;
        if (this.mSociatyConfig == null)
        {
            gameObject.SetActive(false);
        }
        else
        {
            // The second number is the guild's member count times the per-member star amount, so
            // 12 members with a star amount of 5 show 60.
            ui.label_rob_num.text = string.Format(MLString.UnionStarCanRob, mSociatyConfig.sociatyStarNum, mSociatyConfig.userCount * mRobStarConfig.starNum);
            ui.label_union_name.text = mSociatyConfig.name;

            // One icon string drives all three emblem layers (mask, icon and background), and the
            // last two are tinted with colors read from the same string; with no icon string, all
            // three layers are hidden.
            if (!string.IsNullOrEmpty(mSociatyConfig.icon))
            {
                mUnionIconData.SetIconString(mSociatyConfig.icon);

                ui.texture_unioninfo_emblem0.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconMaskName());
                ui.texture_unioninfo_emblem1.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconName());
                ui.texture_unioninfo_emblem2.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconBakName());

                ui.texture_unioninfo_emblem1.color = mUnionIconData.GetIconColor();
                ui.texture_unioninfo_emblem2.color = mUnionIconData.GetIconBakColor();

                ui.texture_unioninfo_emblem0.gameObject.SetActive(true);
                ui.texture_unioninfo_emblem1.gameObject.SetActive(true);
                ui.texture_unioninfo_emblem2.gameObject.SetActive(true);
            }
            else
            {
                ui.texture_unioninfo_emblem0.gameObject.SetActive(false);
                ui.texture_unioninfo_emblem1.gameObject.SetActive(false);
                ui.texture_unioninfo_emblem2.gameObject.SetActive(false);
            }
            gameObject.SetActive(true);
        }
    }
}
