/*
 * One collapsible tier header (types 1 to 3) of the union academy skill tree. InitItemBtn binds
 * the widgets and sets the title, and InitNextLayerBtn clones the plus_skillNext_item template
 * into Tablelayer once per institute of this type, each clone with its own
 * UnionAcademyPlusNextItem. IsShowNextInstitute holds what the next header click will do:
 * OnBtnFirstLayer applies it through UpdateNextBtnItem and then flips it. Each show or hide ends
 * with a table reposition and StateUnionAcademy.UpdateTable so the layout follows the new set of
 * rows.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class UnionAcademyPlusSkillItem : MonoBehaviour
{
	private UILabel Labelfirstlayername;

	private string plusskillname = string.Empty;

	public GameObject Tablelayer;

	private int currentType;

	private GameObject BtnFirstLayer;

	private UserSociatyInstitute currentusersociatyinstitute = new UserSociatyInstitute();

	private SociatyInstitute currentsociatyinstitute = new SociatyInstitute();

	/// <summary>
	/// True means the next header click shows the rows; tier 1 opens already shown with this set to
	/// false.
	/// </summary>
	private bool IsShowNextInstitute = true;

	private List<GameObject> ListNextLayerBtn = new List<GameObject>();

	public List<UnionAcademyPlusNextItem> ListNextBtnItem = new List<UnionAcademyPlusNextItem>();

	private List<SociatyInstitute> ListSocaityInstitue = new List<SociatyInstitute>();

	private List<GameObject> ListNextBtnObj = new List<GameObject>();


    private void initPlusItemUI()
	{
		BtnFirstLayer = GenericHelper.FindChildByName(base.gameObject, "first_layer");
		Tablelayer = GenericHelper.FindChildByName(base.gameObject, "Table_next_layer");
		Labelfirstlayername = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "Label_item_name");
	}

	public void InitItemBtn(int type, int firstBtn = 0)
	{
		initPlusItemUI();
		currentType = type;

		Labelfirstlayername.text = GetPlusName(type);
		GenericHelper.NGUIOnClickSound(BtnFirstLayer, OnBtnFirstLayer);
		InitNextLayerBtn();
		// InitNextLayerBtn has already set IsShowNextInstitute to false for tier 1 and shown its
		// buttons. It is set to true here so UpdateNextBtnItem keeps them shown.
		if (firstBtn == 1&& type==1)
		{
			UpdataTableRoot();
			StateUnionAcademy.share.UpdateTable();
			IsShowNextInstitute = true;
			UpdateNextBtnItem();
			IsShowNextInstitute = false;
		}
	}

    /// <summary>
    /// InitItemBtn must have run first, since it binds the label.
    /// </summary>
    public void SetTitle(string title)
    {
        Labelfirstlayername.text = title;
    }

	/// <summary>
	/// Any type other than 1, 2 or 3 falls back to the primary name.
	/// </summary>
	private string GetPlusName(int type)
	{
		if (type == 1)
		{
			return MLString.primaryskill;
		}
		if (type == 2)
		{
			return MLString.middleskill;
		}
		if (type == 3)
		{
			return MLString.seniorskill;
		}
		return MLString.primaryskill;
	}

	/// <summary>
	/// For example, with the rows hidden and the flag true, a click shows them and sets the flag to
	/// false, so the next click hides them.
	/// </summary>
	private void OnBtnFirstLayer(GameObject go)
	{
        UpdataTableRoot();
        StateUnionAcademy.share.UpdateTable();
        UpdateNextBtnItem();
		if (IsShowNextInstitute)
		{
			IsShowNextInstitute = false;
		}
		else
		{
			IsShowNextInstitute = true;
		}
	}

	public void UpdataTableRoot()
	{
		Tablelayer.GetComponent<UITable>().Reposition();
	}

	public void UpdateNextBtnItem()
	{
		if (IsShowNextInstitute)
		{
			for (int i =0; i < ListNextBtnItem.Count; i++)
			{
                int ia = i;
                // While showing, the row whose toggle is on is selected again through
                // OnBtnNextLayer so the academy UI follows it; the other toggles are forced off.
                if (ListNextBtnItem[ia].BtnNextLayer.GetComponent<UIToggle>().value)
                {
                    ListNextBtnItem[ia].OnBtnNextLayer(null);
                }
                else
                {
                    ListNextBtnItem[ia].BtnNextLayer.GetComponent<UIToggle>().value = false;
                }
                
			}
			foreach (GameObject item in ListNextBtnObj)
			{
                item.SetActive(true);
			}
		}
		else
		{
			foreach (GameObject item2 in ListNextBtnObj)
			{
                item2.SetActive(false);
			}
		}
		Tablelayer.GetComponent<UITable>().Reposition();
        StateUnionAcademy.share.UpdateTable();
	}

	/// <summary>
	/// Appends without clearing, so callers clear ListSocaityInstitue first or entries would
	/// repeat.
	/// </summary>
	private void GetInstitueByType(int type)
	{
		foreach (SociatyInstitute item in GameInfoDatabase.info.sociatyInstitute)
		{
			if (item.type == type)
			{
				ListSocaityInstitue.Add(item);
			}
		}
	}

	public void InitNextLayerBtn()
	{        
		ListNextBtnItem.Clear();
		ListNextBtnObj.Clear();
		ListSocaityInstitue.Clear();
		GetInstitueByType(currentType);

		 GameObject original = GenericHelper.FindChildByName(base.gameObject, "plus_skillNext_item");
		 int num = 0;
		foreach (SociatyInstitute item in ListSocaityInstitue)
		{
			// Each institute gets its own clone of the template as a child of Tablelayer, tracked
			// both as an object and as its item component.
			GameObject child = NGUITools.AddChild(Tablelayer, original);
			ListNextBtnObj.Add(child);
			UnionAcademyPlusNextItem nextitem = child.AddComponent<UnionAcademyPlusNextItem>();
            ListNextBtnItem.Add(nextitem);
            nextitem.InitUI(item);
            // The first row of tier 1 becomes currentplusnextitem, so a donation can refresh it
            // before any row is clicked.
            if (num==0 && item.type==1)
            {
                StateUnionAcademy.share.currentplusnextitem = nextitem;

            }
            num++;
			// num is counted after the increment, so the border goes to the last row; with 3
			// institutes, the third.
			if (num == ListSocaityInstitue.Count)
			{
				nextitem.showBorder();
			}
			UITable component = Tablelayer.GetComponent<UITable>();
			component.repositionNow = true;
		}
		// Tier 1 opens expanded, with its rows active.
		if (currentType == 1)
		{
			UpdataTableRoot();
			IsShowNextInstitute = false;
			foreach (GameObject item2 in ListNextBtnObj)
			{
				item2.SetActive(value: true);
			}
		}
        StateUnionAcademy.share.UpdateTable();
	}

    /// <summary>
    /// Rebuilds only the institute list for this tier; the existing rows are not recreated.
    /// </summary>
    public void UpdateUI()
    {
        ListSocaityInstitue.Clear();
        GetInstitueByType(currentType);
    }
}
