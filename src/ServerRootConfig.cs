using RockPaperScissors.GCInterface;

namespace RockPaperScissors.Server
{
    /// <summary>
    /// Made once; making it registers the server's settings class, so that the settings file can
    /// be read back.
    /// </summary>
    public class ServerRootConfig
    {
        static readonly ServerRootConfig mInstance = new ServerRootConfig();

        ServerRootConfig()
        {
            FieldSerialisation.Register(typeof(MsgServerConfiguration));
        }

        public static ServerRootConfig Instance()
        {
            return mInstance;
        }
    }
}
