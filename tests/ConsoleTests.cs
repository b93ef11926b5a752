/*
 * Runs the console server with scripted keyboard input and checks what it prints.
 */
using System;
using System.IO;
using RockPaperScissors.Server;
using Xunit;

namespace Tests
{
    public class ConsoleTests
    {
        static string RunConsole(string aInput)
        {
            // Console.In and Console.Out are process-wide, so they are restored in finally even
            // when ConsoleMain or the assertion throws.
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            StringWriter output = new StringWriter();
            try
            {
                Console.SetIn(new StringReader(aInput));
                Console.SetOut(output);
                Assert.Equal(0, Server.ConsoleMain(new string[0]));
            }
            finally
            {
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            return output.ToString();
        }

        [Fact]
        public void AFreePortRunsTheServerUntilEnter()
        {
            int port = TestClient.FreePort();
            // The answers are: run the server, the port, then an empty line for the enter key that
            // ends it.
            string output = RunConsole("y\n" + port + "\n\n");
            Assert.Contains("Listening on port : " + port, output);
            Assert.Contains("Press the enter key to exit...", output);
        }

        [Fact]
        public void AnsweringNoRunsNoServer()
        {
            string output = RunConsole("n\n" + TestClient.FreePort() + "\n\n");
            Assert.DoesNotContain("Listening on port", output);
        }

        [Fact]
        public void APortThatIsNotANumberIsLogged()
        {
            // The input stops after the bad port, so the test also shows that ConsoleMain returns
            // 0 without waiting for enter once the port fails to parse.
            string output = RunConsole("y\nabc\n");
            Assert.Contains("FormatException", output);
            Assert.DoesNotContain("Press the enter key to exit...", output);
        }
    }
}
