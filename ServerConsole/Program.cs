/*
 * Starts the console server; the process exit code is the value Server.ConsoleMain returns.
 */
namespace RockPaperScissors.Server
{
    class Program
    {
        static int Main(string[] args)
        {
            return Server.ConsoleMain(args);
        }
    }
}
