/*
 * Checks the shared system response for a server error message; with none it moves on to the data
 * check, otherwise it shows the message in an error box that quits the application.
 */
using Card2pb;

public class StateLoadingCheckError : SceneState
{
    protected static StateLoadingCheckError mShare;
    public static StateLoadingCheckError share{get{return mShare;}}
    public override void OnEnter()
    {
        mShare = this;

        SystemResponse response = StateLoading.share.systemResponse;
        string error_message = response.error_message;

        if (string.IsNullOrEmpty(error_message))
        {
            StateLoading.share.ToLoadingCheckData();
        }
        else
        {
            MessageBoxMgr.instance.PopError(string.Empty, error_message, UnityEngine.Application.Quit);
        }
    }
    public override void OnUpdate(){}
}
