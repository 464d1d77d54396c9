/*
 * Shows a pause dialog with two buttons and toggles for music, sound and skill close-ups. Create
 * puts the component on a new GameObject, stores the data and callbacks, and calls Enter. Enter
 * loads the prefab under the top NGUI panel, wires the buttons, sets the toggles from
 * SystemSettings and then calls boxAppeare. Either button passes its label text to its callback
 * and destroys the dialog's UI. Toggle changes are written straight to SystemSettings, and the
 * music and sound players refresh their volume.
 */
using UnityEngine;
using System;
using Pathfinding;

public class WarningBoxPause : MonoBehaviour
{
    private GameObject mUIRoot;
    private WarningBoxData TipData;
    private Action<string> callback1;
    private Action<string> callback2;
    private Action<string> boxAppeare;
    private UIToggle  m_music;           //音乐开关
    private UIToggle  m_sound;           //音效开关
    private UIToggle m_skillCloseup;        //技能特写面板开关

    private UIToggle m_skillauto;           //技能自动战斗开关
    private UIToggle m_usejoystick;        //摇杆使用开关
    private UIToggle  m_usertouch;       //触屏使用开关

    /// <summary>
    /// Points at the open dialog; DestroyMe sets it back to null.
    /// </summary>
    public static WarningBoxPause pause;

    public static void Create(WarningBoxData _data, Action<string> _boxAppeare, Action<string> _callback1, Action<string> _callback2)
    {
        GameObject go = new GameObject();
        // The component's host object is separate from the UI; DestroyMe removes only mUIRoot, and
        // the host object stays.
        pause = go.AddComponent<WarningBoxPause>();

        pause.TipData = _data;
        pause.callback1 = _callback1;
        pause.callback2 = _callback2;
        pause.boxAppeare = _boxAppeare;
        pause.Enter();
    }

    private void Enter()
    {
        GameObject label = null;

        GameObject uiRes = ResManager.LoadNGUIRes("root_warningbox_Pause");
        mUIRoot = NGUITools.AddChild(StateManager.share.ngui_top_panel, uiRes);

        // The object named "but_2" triggers Sel1, which reports Button1String; "but_1" triggers
        // Sel2.
        label = GenericHelper.FindChildByName(mUIRoot, "but_2");
        GenericHelper.NGUIOnClickSound(label, Sel1);

        label = GenericHelper.FindChildByName(mUIRoot, "but_1");
        GenericHelper.NGUIOnClickSound(label, Sel2);

        // Labels and toggles are set up only when data is given, yet Sel1 and Sel2 read TipData
        // too, so callers pass non-null data.
        if (TipData != null)
        {
            WarningBoxData _data = TipData;
            label = GenericHelper.FindChildByName(mUIRoot, "mltext_QueDing");
            if (label == null)
            {
                Debug.LogError("FStateWarningBox.OnEnter:Btn1Label is null");
            }
            
            UILabel widget2 = label.GetComponent<UILabel>();
            widget2.text = _data.Button1String;

            label = GenericHelper.FindChildByName(mUIRoot, "mltext_QuXiao");
            if (label == null)
            {
                Debug.LogError("FStateWarningBox.OnEnter:Btn2Label is null");
            }
            UILabel widget3 = label.GetComponent<UILabel>();
            widget3.text = _data.Button2String;

            label = GenericHelper.FindChildByName(mUIRoot, "Toggle_music");
            if (label == null)
            {
                Debug.LogError("FStateWarningBox.OnEnter:Toggle_music is null");
            }
            m_music = label.GetComponent<UIToggle>();
            // The toggle shows as on for any volume above zero; a change stores 1 or 0, so a
            // partial volume comes back as full.
            m_music.value = SystemSettings.Music_Volume > 0 ? true : false;
            EventDelegate.Add(m_music.onChange, OnMusicChange);
        
            label = GenericHelper.FindChildByName(mUIRoot, "Toggle_sohu");
            if (label == null)
            {
                Debug.LogError("FStateWarningBox.OnEnter:Toggle_sohu is null");
            }
            m_sound = label.GetComponent<UIToggle>();
            m_sound.value = SystemSettings.Sound_Volume > 0 ? true : false;
            EventDelegate.Add(m_sound.onChange, OnSoundChange);

            label = GenericHelper.FindChildByName(mUIRoot, "Toggle_skill_closeup");
            // The close-up toggle is optional: when the prefab lacks it, nothing is wired.
            if (label != null)
            {
                m_skillCloseup = label.GetComponent<UIToggle>();
                m_skillCloseup.value = SystemSettings.IsShowSkillCloseup;
                EventDelegate.Add(m_skillCloseup.onChange, OnSkillCloseup);
            }

            label = GenericHelper.FindChildByName(mUIRoot, "Toggle_skillauto");
            UILabel autoName = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "mltext_JiNengTuoGuan");
            // When the auto-battle caption exists, both the caption and the Toggle_skillauto
            // object are hidden, so the prefab needs both.
            if (autoName != null)
            {
                autoName.gameObject.SetActive(false);
                label.SetActive(false);
            }
        }
        // Called every time with a fixed string, so boxAppeare must not be null.
        boxAppeare("BoxAppeare");
    }

    public void DestroyMe()
    {
        pause = null;
        if (mUIRoot != null)
        {
            UnityEngine.Object.Destroy(mUIRoot);
        }
    }

    public void Sel1(GameObject go)
    {
        callback1(TipData.Button1String);
        DestroyMe();
    }

    public void Sel2(GameObject go)
    {
        callback2(TipData.Button2String);
        DestroyMe();
    }

    private void OnMusicChange()
    {
        SystemSettings.Music_Volume = m_music.value == true ? 1 : 0;
        MusicPlayer2D.share.UpdateVolume();
    }

    private void OnSoundChange()
    {
        SystemSettings.Sound_Volume = m_sound.value == true ? 1 : 0;
        SoundPlayer2D.share.UpdateVolume();
    }

    private void OnSkillCloseup()
    {
        SystemSettings.IsShowSkillCloseup = m_skillCloseup.value;
    }

    private void OnSkillAuto()
    {
        SystemSettings.SkillAuto = m_skillauto.value == true ? 1 : 0;
    }

    private void OnJoystickOn()
    {
        m_usertouch.value = !m_usejoystick.value;
        SystemSettings.IsJoystick = m_usejoystick.value;
    }

    private void OnJoystickOff()
    {
        m_usejoystick.value = !m_usertouch.value;
        SystemSettings.IsJoystick = !m_usertouch.value;
    }
}
