namespace RockPaperScissors.GCInterface
{
    /// <summary>
    /// What the server shows of one player.
    /// </summary>
    public class PlayerData
    {
        public int UID { get; set; }
        public string IPAddress { get; set; }
        public string Name { get; set; }
        public int Score { get; set; }
    }
}
