/// <summary>
/// Creates the PlatformHelper for the configured platform on the first call and caches it in a
/// static field. Later calls return the same instance and ignore any change to
/// Config.Get().Platform. googleplay, appstore and None get the plain base PlatformHelper, and the
/// other listed platforms get their own subclass. For example, with Platform set to huawei, the
/// first call builds a HuaWeiPlatformHelper and every later call returns that object. An unlisted
/// platform logs an error and leaves the field null, so null is returned and the next call runs the
/// switch and logs again.
/// </summary>
public class PlatformFactory
{
    private static PlatformHelper platformHelper;

    public static PlatformHelper getPlatformHelper()
    {
        if (platformHelper == null)
        {
            switch (Config.Get().Platform)
            {
                case PlatformType.googleplay:
                    platformHelper = new PlatformHelper();
                    break;
                case PlatformType.appstore:
                    platformHelper = new PlatformHelper();
                    break;
                case PlatformType.None:
                    platformHelper = new PlatformHelper();
                    break;
                case PlatformType.uc:
                    platformHelper = new UCPlatformHelper();
                    break;
                case PlatformType.xiaomi:
                    platformHelper = new XiaomiPlatformHelper();
                    break;
                case PlatformType.qihoo:
                    platformHelper = new QihooPlatformHelper();
                    break;
                case PlatformType.tt:
                    platformHelper = new TTPlatformHelper();
                    break;
                case PlatformType.nextjoy:
                    platformHelper = new NextjoyPlatformHelper();
                    break;
                case PlatformType.huawei:
                    platformHelper = new HuaWeiPlatformHelper();
                    break;
                case PlatformType.oppo:
                    platformHelper = new OppoPlatformHelper();
                    break;
                case PlatformType.vivo:
                    platformHelper = new VivoPlatformHelper();
                    break;
                case PlatformType.tencent:
                    platformHelper = new TencentPlatformHelper();
                    break;
                case PlatformType.nextjoyios:
                    platformHelper = new NextjoyIosPlatformHelper();
                    break;
                case PlatformType.useuroios:
                    platformHelper = new RalvilorIosPlatformHelper();
                    break;
                case PlatformType.useuro:
                    platformHelper = new RalvilorPlatformHelper();
                    break;
                default:
                    UnityEngine.Debug.LogError("GameConfig.PlatformType not found");
                    break;
            }
            UnityEngine.Debug.Log("current platform : " + platformHelper);
        }
        return platformHelper;
    }
}
