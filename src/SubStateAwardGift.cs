/*
 * Runs the gift-code panel. On entry it binds the code input and the get-gift button. A click
 * sends the typed code to the server, and the reply either records and shows the reward or pops a
 * failure tip. Attach puts the component on the panel object and publishes it through the static
 * share.
 */
using UnityEngine;

public class SubStateAwardGift : SceneState
{
    public static SubStateAwardGift share;
    private UIInput m_input;

    public SubStateAwardGift()
    {
    }

    public void Destroy() { share = null; }
    
    static public SubStateAwardGift Attach (GameObject go)
    {
        // Reuses a component already on the object, so repeated calls never add a second one.
        share = go.GetComponent<SubStateAwardGift>();
        if (share == null)
            share = go.AddComponent<SubStateAwardGift>();
        
        return share;
    }
    
    public override void OnEnter()
    {
        gameObject.SetActive (true);
        AttachUI ();
    }
    
    public override void OnLeave()
    {
        // mUIRoot is only assigned in AttachUI, so leaving before any entry hides nothing.
        if (mUIRoot != null)
        {
            mUIRoot.SetActive(false);
        }
    }
    
    private void AttachUI()
    {
        mUIRoot = gameObject;

        GameObject obj_input = GenericHelper.FindChildByName(mUIRoot, "mltext_input_gift_code");
        m_input = obj_input.GetComponent<UIInput>();

        GenericHelper.NGUIOnClickSound(mUIRoot, "btn_get_gift", OnBtnGetGift);
    }

    private void OnBtnGetGift(GameObject go)
    {
        if (m_input != null)
        {
            // A null or empty code pops a tip and returns before any request is built.
            if (string.IsNullOrEmpty(m_input.value))
            {
                TopbarPanel.PopupTip(string.Empty, MLString.Text00027);
                return;
            }

            var req = new Card2pb.CheckCDKeyRequest();
            req.id = m_input.value;
            // The lambda hands the parsed response to OnCDKeyCallback.
            WWWRequest request = WWWRequestHelper.SendRequest2<Card2pb.CheckCDKeyRequest, Card2pb.CheckCDKeyResponse>(WWWURL.checkCDKey,
                req, (res) => {OnCDKeyCallback(res);});
        }
    }

    private void OnCDKeyCallback(Card2pb.CheckCDKeyResponse response)
    {
        bool success = false;

        // Success needs both status 1 and a non-null reward; any other reply falls through to the
        // failure tip.
        if (response.status == 1 && response.reward != null)
        {
            RewardShow.NoteOwnRewardCard(response.reward);
            // The reward view is parented to the award widget's uiroot, so WidgetStateAward.share
            // must still be set when the reply arrives.
            RewardShow.Create(WidgetStateAward.share.uiroot).Init(response.reward);
            success = true;
        }

        if (!success)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.Text00028);
        }
    }

    public override void OnUpdate()
    {
    }

    private void Start()
    {

    }

    private void Update()
    {
    }
}
