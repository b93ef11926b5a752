using System;
using RockPaperScissors.GCInterface;

namespace RockPaperScissors.Server
{
    /// <summary>
    /// The server's settings, as kept in the settings file. The defaults fit the window's controls.
    /// </summary>
    public class MsgServerConfiguration : CompositeField
    {
        public int ServerPortNumber { get; set; } = 6905;
        public int MaxNumberOfPlayer { get; set; } = 10;
        public string ServerName { get; set; } = "RPS Server";
        public string Password { get; set; } = "";
        public TimeSpan RoundMaxTime { get; set; } = TimeSpan.FromSeconds(30);
        public TimeSpan BreakTime { get; set; } = TimeSpan.FromSeconds(5);
        public bool RunServer { get; set; } = true;
        public RPSData.ScoringMethod ScoringMethod { get; set; } = RPSData.ScoringMethod.MostWon;
    }
}
