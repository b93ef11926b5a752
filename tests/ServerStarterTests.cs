/*
 * Checks that settings survive a save and reload, that Start makes a server only when the settings
 * ask for one, and that the main window starts from a settings file named on its command line.
 */
using System;
using System.IO;
using RockPaperScissors.GameCore;
using RockPaperScissors.Server;
using Xunit;

namespace Tests
{
    public class ServerStarterTests
    {
        [Fact]
        public void SaveThenOpenFileGivesBackEveryValue()
        {
            // Making the instance registers MsgServerConfiguration with FieldSerialisation, which
            // reading the file back needs.
            ServerRootConfig.Instance();
            // GetTempFileName creates an empty file with a unique name; the test deletes it at the
            // end.
            string file = Path.GetTempFileName();
            ServerStarter starter = new ServerStarter(file);
            // Every value set here differs from its default, so a value that fails to load would
            // show.
            MsgServerConfiguration saved = new MsgServerConfiguration
            {
                ServerPortNumber = 7000, MaxNumberOfPlayer = 3, ServerName = "Den", Password = "pw",
                RoundMaxTime = TimeSpan.FromSeconds(12), BreakTime = TimeSpan.FromSeconds(2), RunServer = false
            };

            starter.Save(saved);
            MsgServerConfiguration opened = starter.OpenFile();

            Assert.Equal(7000, opened.ServerPortNumber);
            Assert.Equal(3, opened.MaxNumberOfPlayer);
            Assert.Equal("Den", opened.ServerName);
            Assert.Equal("pw", opened.Password);
            Assert.Equal(TimeSpan.FromSeconds(12), opened.RoundMaxTime);
            Assert.Equal(TimeSpan.FromSeconds(2), opened.BreakTime);
            Assert.False(opened.RunServer);
            File.Delete(file);
        }

        [Fact]
        public void OpenFileOfAMissingFileGivesNull()
        {
            // A random name makes sure the file does not exist.
            Assert.Null(new ServerStarter(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml")).OpenFile());
        }

        [Fact]
        public void StartMakesAServerOnlyWhenRunServerIsSet()
        {
            ServerStarter starter = new ServerStarter();
            ServerEntry server;
            // With RunServer false, Start gives no server.
            starter.Start(new MsgServerConfiguration { RunServer = false }, out server);
            Assert.Null(server);

            int port = TestClient.FreePort();
            // RunServer is true by default, and the server name given here is sent in WELCOME.
            starter.Start(new MsgServerConfiguration { ServerPortNumber = port, ServerName = "Den" }, out server);
            // The using block disposes the server, which stops its listener, its rounds and its
            // connections.
            using (server)
            using (TestClient client = new TestClient(port))
            {
                client.Send("JOIN ann");
                Assert.Equal("WELCOME 1 Den", client.ReadLine());
            }
        }

        [Fact]
        public void TheWindowListensOnThePortOfItsSettingsFile()
        {
            ServerRootConfig.Instance();
            string file = Path.GetTempFileName();
            int port = TestClient.FreePort();
            // A round longer than 100 s, the controls' default maximum, still loads.
            new ServerStarter(file).Save(new MsgServerConfiguration { ServerPortNumber = port, RoundMaxTime = TimeSpan.FromMinutes(2) });

            // The window takes its settings file from a config=path argument. The test expects its
            // title to show the default server name and the saved port.
            using (ServerMainForm form = new ServerMainForm(new[] { "config=" + file }))
            {
                form.Show();
                Assert.Equal("RPS Server - " + port, form.Text);
                using (TestClient client = new TestClient(port))
                {
                    client.Send("JOIN ann");
                    Assert.Equal("WELCOME 1 RPS Server", client.ReadLine());
                }
                form.Close();
            }
            File.Delete(file);
        }
    }
}
