/// <summary>
/// The baseConfig entry of gameinfo.config.bin; its settings are those of Constant_baseConfig.
/// </summary>
[ProtoBuf.ProtoContract]
public class BaseConfig : Constant_baseConfig
{
}
