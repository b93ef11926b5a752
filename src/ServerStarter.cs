/*
 * Reads and writes the server configuration as XML in one file, and turns it into a running
 * ServerEntry whose Game receives the settings. Start creates the entry from the port and pushes
 * the rest through ApplyToServer. The form also calls ApplyToServer on Apply, passing the old
 * password.
 */
using RockPaperScissors.GameCore;
using RockPaperScissors.GCInterface;

namespace RockPaperScissors.Server
{
    class ServerStarter
    {
        /// <summary>
        /// A relative name, so it resolves against the process's current directory.
        /// </summary>
        string mConfigfileName = "ServerConfiguration.xml";

        public ServerStarter(string aFileName)
        {
            mConfigfileName = aFileName;
        }
        public ServerStarter()
        { }

        public void Start(MsgServerConfiguration aServerConfiguration, out ServerEntry aServerEntry)
        {
            // Assigned first, so the caller gets null for a null configuration, for RunServer
            // false or for a failed construction. If ApplyToServer throws after construction, the
            // entry is still returned.
            aServerEntry = null;
            if (null != aServerConfiguration)
            {
                try
                {
                    if (aServerConfiguration.RunServer)
                    {
                        aServerEntry = new ServerEntry(aServerConfiguration.ServerPortNumber);

                        // An empty old password is passed for the game that was just created.
                        ApplyToServer("", aServerConfiguration, aServerEntry.Game);
                    }
                }
                catch (System.Exception error)
                {
                    Logger.InstanceData().LogException(error);
                }
            }
        }
        /// <summary>
        /// Does nothing when either argument is null; the port is never passed, since it is fixed
        /// when the ServerEntry is created.
        /// </summary>
        public void ApplyToServer(string aOldPassword, MsgServerConfiguration aServerConfiguration, Game aGame)
        {
            // use the configuration to pass it to the game
            if (null != aServerConfiguration && null != aGame)
            {
                // Server info
                aGame.SetMaximumNumberOfPlayer(aServerConfiguration.MaxNumberOfPlayer);
                aGame.SetPassword(aOldPassword, aServerConfiguration.Password);
                aGame.SetRoundMaxTime(aServerConfiguration.RoundMaxTime);
                aGame.SetScoringMethod(aServerConfiguration.ScoringMethod);
                aGame.SetServerName(aServerConfiguration.ServerName);
                aGame.SetBreakTime(aServerConfiguration.BreakTime);
            }
        }

        /// <summary>
        /// Overwrites the configuration file; nothing is written, and false is returned, when
        /// serialization fails.
        /// </summary>
        public bool Save(MsgServerConfiguration aServerConfiguration)
        {
            string xmlFile;
            if (FieldSerialisation.XmlSerialize(aServerConfiguration, out xmlFile))
            {
                // write
                using (System.IO.StreamWriter sw = System.IO.File.CreateText(mConfigfileName))
                {
                    sw.Write(xmlFile);
                    sw.Close();
                }
                return true;
            }

            return false;
        }

        public MsgServerConfiguration OpenFile()
        {
            try
            {
                // read
                using (System.IO.StreamReader sr = new System.IO.StreamReader(mConfigfileName))
                {
                    string xml = sr.ReadToEnd();
                    CompositeField data;
                    // A failed parse or data of another type yields null, and so does a missing
                    // file, whose exception is logged below.
                    if (FieldSerialisation.XmlDeSerialize(xml, out data))
                    {
                        return data as MsgServerConfiguration;
                    }
                }
            }
            catch (System.Exception error)
            {
                Logger.InstanceData().LogException(error);
            }

            return null;
        }
    }
}
