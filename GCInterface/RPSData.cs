/*
 * Enums for scoring and moves; Game's scoring arithmetic relies on the order of Move.
 */
namespace RockPaperScissors.GCInterface
{
    public static class RPSData
    {
        public enum ScoringMethod { MostWon }

        public enum Move { Rock, Paper, Scissors }
    }
}
