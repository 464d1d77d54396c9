/*
 * Passes the client version and download URL from the shared system response to the platform
 * helper, then asks it to check for a client update.
 */
using Card2pb;

public class StateLoadingCheckVersion : SceneState
{
    protected static StateLoadingCheckVersion mShare;
    public static StateLoadingCheckVersion share{get{return mShare;}}
    public override void OnEnter()
    {
        mShare = this;

        PlatformHelper ph = PlatformFactory.getPlatformHelper();
        SystemResponse response = StateLoading.share.systemResponse;
        ph.SetUpdateInfo(response.client_version, response.download_url);

        ph.CheckUpdate();
    }
    public override void OnUpdate(){}
}
