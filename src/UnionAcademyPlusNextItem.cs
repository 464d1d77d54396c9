/*
 * One row of a tier's skill list in the union academy. InitUI binds the widgets, finds the user's
 * progress entry for the institute, and shows its level, name and icon. It also shows a lock
 * overlay when an institute of the previous tier is below the unlock level configured for this
 * tier. Clicking the row makes it the current selection on StateUnionAcademy, which the donate
 * entry later uses to refresh this row's level label.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class UnionAcademyPlusNextItem : MonoBehaviour
{
	private UILabel labellevel;

	private UILabel LabelPlusDesc;

	private UITexture SpritePlusIcon;

	public GameObject checkmark;

	public GameObject BtnNextLayer;
    private GameObject objlock;

	public SociatyInstitute currentinstitute = new SociatyInstitute();

	private UserSociatyInstitute usercurrentSociatyInstitute = new UserSociatyInstitute();

	private void CreateUI()
	{
		labellevel = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "Label_level");
		LabelPlusDesc = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "Label_Plus");
		SpritePlusIcon = GenericHelper.FindChildWidgetByName<UITexture>(base.gameObject, "plus_skill_icon");
		checkmark = GenericHelper.FindChildByName(base.gameObject, "checkmark");
		BtnNextLayer = GenericHelper.FindChildByName(base.gameObject, "second_layer");
        objlock=GenericHelper.FindChildByName(base.gameObject,"lock");
        // The lock starts hidden on each build; InitUI turns it on only when the rule below
        // matches.
        objlock.SetActive(false);
      
	}

	public void InitUI(SociatyInstitute institute)
	{
		CreateUI();
		FindUserInstituteItem(institute);
		// The stored level is shown one lower except at 0: level 3 shows "2", while levels 0 and 1
		// both show "0".
		if (usercurrentSociatyInstitute != null)
		{
			if (usercurrentSociatyInstitute.level == 0)
			{
				labellevel.text = "0";
			}
			else
			{
				labellevel.text = (usercurrentSociatyInstitute.level - 1).ToString();
			}
		}
		LabelPlusDesc.text = institute.name();
		SpritePlusIcon.mainTexture = ResManager.LoadTexture(institute.icon);
		currentinstitute = institute;
		GenericHelper.NGUIOnClick(BtnNextLayer, OnBtnNextLayer);
        // The institute with id 1 starts with its toggle on, so it is the initial selection.
        if (currentinstitute.id == 1)
        {
            BtnNextLayer.GetComponent<UIToggle>().startsActive = true;
        }


        int lockint=0;
        // The unlock level is taken from the last institutelocknum entry with this type, and stays
        // 0 when none matches.
        foreach (InstituteLockNum j in GameInfoDatabase.gameinfoConfig.sociatyInstituteConfig.institutelocknum)
        {
            if (j.type == currentinstitute.type)
            {
                lockint = j.level;
            }
                
        }
        // Checks the previous tier (type minus one); for example, an unlock level of 5 with a
        // previous-tier entry at level 3 turns the lock on. For tier 1 this looks at institutes of
        // type 0.
        foreach (SociatyInstitute sociaty in FindInstituteItemByType(currentinstitute.type-1))
        {
            if (FindUserInstitueItemByInstitue(sociaty) != null 
                && FindUserInstitueItemByInstitue(sociaty).level < lockint)
            {
                objlock.SetActive(true);
            }

        }

	

	}

    public void UpdateUI(int level)
    {
        labellevel.text = level.ToString();
    }

	public void showBorder()
	{
		GameObject gameObject = GenericHelper.FindChildByName(base.gameObject, "pgo_Container_border");
		if (gameObject != null)
		{
			gameObject.SetActive(true);
		}
	}

	private void FindUserInstituteItem(SociatyInstitute institute)
	{
		foreach (UserSociatyInstitute userSociatyInstitute in GameRuntimeData.GameUserInfo.userSociatyInstitute.Values)
		{
			if (userSociatyInstitute != null && userSociatyInstitute.skill_id == institute.id)
			{
				usercurrentSociatyInstitute = userSociatyInstitute;
			}
		}
	}

    /// <summary>
    /// Returns a newly created empty entry when nothing matches, so the caller's null test passes
    /// and that empty entry's level is compared.
    /// </summary>
    public UserSociatyInstitute FindUserInstitueItemByInstitue(SociatyInstitute institute)
    {
		
        UserSociatyInstitute user=new UserSociatyInstitute();
        foreach (UserSociatyInstitute userSociatyInstitute in GameRuntimeData.GameUserInfo.userSociatyInstitute.Values)
        {
            if (userSociatyInstitute != null && userSociatyInstitute.skill_id == institute.id)
            {
                user = userSociatyInstitute;
            }
        }
        return user;
    }

    private List<SociatyInstitute> FindInstituteItemByType(int Type)
    {
        List<SociatyInstitute> list = new List<SociatyInstitute>();
        // Collects all config institutes of the given type, in config order.
        foreach (SociatyInstitute useritem in GameInfoDatabase.info.sociatyInstitute)
        {
            if (useritem.type == Type)
            {
                list.Add(useritem);
            }
        }
        return list;
    }

	public void OnBtnNextLayer(GameObject go)
	{
        // Runs on a tap and also from UnionAcademyPlusSkillItem with a null object; it registers
        // this row as currentplusnextitem for later level updates.
        StateUnionAcademy.share.UpdateTable();
        if (currentinstitute!=null)
		{
            StateUnionAcademy.share.currentsociatyitem = currentinstitute;
			StateUnionAcademy.share.UpdateInstituteUI(currentinstitute.id);
            StateUnionAcademy.share.currentplusnextitem = this;
		}
	}
}
