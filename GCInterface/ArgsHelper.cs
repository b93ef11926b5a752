namespace RockPaperScissors.GCInterface
{
    /// <summary>
    /// Reads command line arguments of the form name=value.
    /// </summary>
    public class ArgsHelper
    {
        string[] mArgs;

        public ArgsHelper(string[] args)
        {
            mArgs = args;
        }

        /// <summary>
        /// The value of the first argument with that name, or null.
        /// </summary>
        public string GetValue(string aName)
        {
            foreach (string arg in mArgs)
            {
                int equals = arg.IndexOf('=');
                if (equals > 0 && arg.Substring(0, equals) == aName)
                {
                    return arg.Substring(equals + 1);
                }
            }
            return null;
        }
    }
}
