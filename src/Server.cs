/*
 * Console entry point that asks whether to start the hub and on which port, then keeps a
 * ServerEntry alive until Enter is pressed and disposes it in finally. An empty answer means yes
 * and an empty port means 6905; failures are logged and the method still returns 0.
 */
using System;
using RockPaperScissors.GameCore;
using RockPaperScissors.GCInterface;

namespace RockPaperScissors.Server
{
	public class Server
	{
        public static int ConsoleMain(string[] args)
		{
            Logger log = Logger.InstanceData();

			Console.Write("Do you want to run the ServerHub [y/n]: ");
			string answer = Console.ReadLine ();
			if (answer.Length == 0) {
				answer = "y";
			}
			if (answer.StartsWith("n", StringComparison.OrdinalIgnoreCase))
			{
				return 0;
			}
			Console.Write("Enter Host Port Adress : ");
			string hostPortNumber = Console.ReadLine();
            if (hostPortNumber.Length == 0)
            {
                hostPortNumber = "6905";
            }
			Console.WriteLine("Listening on port : " + hostPortNumber);

            ServerEntry serverEntry = null;
			try
			{
                // Int32.Parse throws on text such as "abc"; serverEntry then stays null, so
                // finally has nothing to dispose.
                serverEntry = new ServerEntry(Int32.Parse(hostPortNumber));
			    Console.WriteLine ("Press the enter key to exit...");
				Console.ReadLine();
			}
			catch (Exception e)
			{
                log.LogException(e);
			}
			finally
			{
                if (serverEntry != null)
                {
                    serverEntry.Dispose();
                }
			}

			return 0;
		}
	}
}
