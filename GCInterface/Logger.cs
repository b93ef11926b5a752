using System;

namespace RockPaperScissors.GCInterface
{
    /// <summary>
    /// The program's one logger: every line goes to the console and to LineLogged.
    /// </summary>
    public class Logger
    {
        static readonly Logger mInstance = new Logger();

        /// <summary>
        /// Raised on the thread that logged the line.
        /// </summary>
        public event Action<string> LineLogged;

        public static Logger InstanceData()
        {
            return mInstance;
        }

        public void Log(string aMessage)
        {
            Console.WriteLine(aMessage);
            Action<string> lineLogged = LineLogged;
            if (null != lineLogged)
            {
                lineLogged(aMessage);
            }
        }

        public void LogException(Exception aError)
        {
            Log(aError.GetType().Name + ": " + aError.Message);
        }
    }
}
