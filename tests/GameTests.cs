/*
 * Plays the game over real TCP connections to a server on a free port. xUnit builds a new instance
 * for each test, so each test gets its own server, default settings and player numbers starting at
 * 1.
 */
using System;
using RockPaperScissors.GameCore;
using RockPaperScissors.GCInterface;
using Xunit;

namespace Tests
{
    public class GameTests : IDisposable
    {
        int mPort = TestClient.FreePort();
        ServerEntry mServer;

        public GameTests()
        {
            mServer = new ServerEntry(mPort);
        }

        public void Dispose()
        {
            mServer.Dispose();
        }

        TestClient Join(string aName, string aAnswer)
        {
            TestClient client = new TestClient(mPort);
            client.Send("JOIN " + aName);
            // The first reply to a JOIN is WELCOME with the number and server name, or REFUSED
            // with the reason.
            Assert.Equal(aAnswer, client.ReadLine());
            return client;
        }

        [Fact]
        public void AJoinIsRefusedForAWrongPasswordAndWhenFull()
        {
            // The password starts empty, so an empty old password is the right one here.
            mServer.Game.SetPassword("", "secret");
            mServer.Game.SetMaximumNumberOfPlayer(1);
            // "JOIN ann bad" sends the name ann with the password bad. With a maximum of one, ann
            // fills the game and bob is refused as full.
            using (TestClient wrong = Join("ann bad", "REFUSED password"))
            using (TestClient ann = Join("ann secret", "WELCOME 1 RPS Server"))
            using (TestClient bob = Join("bob secret", "REFUSED full"))
            {
                // A refused client's connection is closed, so its next read gives null.
                Assert.Null(wrong.ReadLine());
                Assert.Null(bob.ReadLine());
            }
        }

        [Fact]
        public void ThePasswordChangesOnlyWithTheRightOldPassword()
        {
            // The wrong old password leaves the empty one in place, so ann joins without a
            // password.
            mServer.Game.SetPassword("wrong", "secret");
            using (Join("ann", "WELCOME 1 RPS Server"))
            {
                mServer.Game.SetPassword("", "secret");
                using (Join("bob", "REFUSED password"))
                using (Join("bob secret", "WELCOME 2 RPS Server"))
                {
                }
            }
        }

        [Fact]
        public void RoundsAreScoredByMostWins()
        {
            // No break and a two-second round keep short the round that bob skips.
            mServer.Game.SetBreakTime(TimeSpan.Zero);
            mServer.Game.SetRoundMaxTime(TimeSpan.FromSeconds(2));
            using (TestClient ann = Join("ann", "WELCOME 1 RPS Server"))
            using (TestClient bob = Join("bob", "WELCOME 2 RPS Server"))
            {
                ann.Send("MOVE Rock");
                bob.Send("MOVE scissors");
                // Rock beats Scissors: ann has one win and bob none, so ann scores the round's
                // point.
                Assert.Equal("RESULT 1 ann=1 bob=0", ann.ReadUntil("RESULT"));
                Assert.Equal("RESULT 1 ann=1 bob=0", bob.ReadUntil("RESULT"));

                // A tie scores nobody.
                ann.Send("MOVE Paper");
                // PAPER is read without regard to case. Both play Paper, nobody has a win, and the
                // scores stay.
                bob.Send("MOVE PAPER");
                Assert.Equal("RESULT 2 ann=1 bob=0", ann.ReadUntil("RESULT"));

                // bob does not move: the round ends on its time, and a lone move wins nothing.
                ann.Send("MOVE Rock");
                // The round ends after its two seconds; ann is the only mover, has no win, and
                // scores nothing.
                Assert.Equal("RESULT 3 ann=1 bob=0", ann.ReadUntil("RESULT"));

                PlayerData[] players = mServer.Game.SafePlayersInfo;
                Assert.Equal(new[] { 1, 2 }, Array.ConvertAll(players, p => p.UID));
                Assert.Equal(new[] { 1, 0 }, Array.ConvertAll(players, p => p.Score));
                Assert.Equal("127.0.0.1", players[0].IPAddress);
            }
        }

        [Fact]
        public void AMoveBeforeJoiningOrAnUnknownMoveIsAnError()
        {
            using (TestClient client = new TestClient(mPort))
            {
                client.Send("MOVE Rock");
                // Before joining, a MOVE is answered with the JOIN usage; after joining, an
                // unknown move is answered with the MOVE usage.
                Assert.StartsWith("ERROR ", client.ReadLine());
                client.Send("JOIN ann");
                Assert.Equal("WELCOME 1 RPS Server", client.ReadLine());
                client.Send("MOVE Lizard");
                Assert.StartsWith("ERROR ", client.ReadLine());
            }
        }

        [Fact]
        public void DisconnectAllPlayersClosesEveryConnection()
        {
            using (TestClient ann = Join("ann", "WELCOME 1 RPS Server"))
            using (TestClient bob = Join("bob", "WELCOME 2 RPS Server"))
            {
                mServer.Game.DisconnectAllPlayers();
                Assert.Empty(mServer.Game.SafePlayersInfo);
                Assert.Null(ann.ReadLine());
                Assert.Null(bob.ReadLine());
            }
        }
    }
}
