/*
 * Runs the rock-paper-scissors game of the server. Each accepted TCP client is served on its own
 * background thread, which reads JOIN and MOVE lines, while one background thread started by the
 * constructor runs numbered rounds. The threads share the player lists, the settings and the moves
 * under mLock. The round thread holds that lock throughout and releases it only inside
 * Monitor.Wait, so a move, a departure and Stop each pulse mLock to wake it. A round ends when
 * every joined player has moved or its time runs out; it is then scored, announced with RESULT and
 * followed by a break.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RockPaperScissors.GCInterface;

namespace RockPaperScissors.GameCore
{
    /// <summary>
    /// The players and their rounds. Rounds run one after another on a thread of their own until
    /// the game stops; every connection is read on a thread of its own. All state is kept under
    /// mLock, which the round thread also waits on.
    /// </summary>
    public class Game
    {
        object mLock = new object();
        /// <summary>
        /// Every open connection, joined or not, so that Stop can close them all; mPlayers holds
        /// only those that joined, in joining order.
        /// </summary>
        List<Player> mConnections = new List<Player>();
        List<Player> mPlayers = new List<Player>();
        /// <summary>
        /// Player numbers start at 1 and are never reused, even after a player leaves.
        /// </summary>
        int mNextUID = 1;
        bool mStopped;

        /// <summary>
        /// Empty until changed, so the first SetPassword must pass an empty old password, and a
        /// JOIN without a password is accepted.
        /// </summary>
        string mPassword = "";
        string mServerName = "RPS Server";
        int mMaxNumberOfPlayer = 10;
        TimeSpan mRoundMaxTime = TimeSpan.FromSeconds(30);
        TimeSpan mBreakTime = TimeSpan.FromSeconds(5);
        RPSData.ScoringMethod mScoringMethod = RPSData.ScoringMethod.MostWon;

        internal Game()
        {
            // Background, so this thread does not keep the process alive.
            new Thread(RunRounds) { IsBackground = true }.Start();
        }

        public void SetMaximumNumberOfPlayer(int aMaxNumberOfPlayer)
        {
            lock (mLock)
            {
                mMaxNumberOfPlayer = aMaxNumberOfPlayer;
            }
        }

        /// <summary>
        /// The password changes only when aOldPassword is the current one.
        /// </summary>
        public void SetPassword(string aOldPassword, string aNewPassword)
        {
            lock (mLock)
            {
                if (aOldPassword == mPassword)
                {
                    mPassword = aNewPassword;
                }
                else
                {
                    Logger.InstanceData().Log("The old password is wrong: the password stays");
                }
            }
        }

        public void SetRoundMaxTime(TimeSpan aRoundMaxTime)
        {
            lock (mLock)
            {
                mRoundMaxTime = aRoundMaxTime;
            }
        }

        public void SetBreakTime(TimeSpan aBreakTime)
        {
            lock (mLock)
            {
                mBreakTime = aBreakTime;
            }
        }

        public void SetScoringMethod(RPSData.ScoringMethod aScoringMethod)
        {
            lock (mLock)
            {
                mScoringMethod = aScoringMethod;
            }
        }

        public void SetServerName(string aServerName)
        {
            lock (mLock)
            {
                mServerName = aServerName;
            }
        }

        /// <summary>
        /// A copy of every player's data, in joining order.
        /// </summary>
        public PlayerData[] SafePlayersInfo
        {
            get
            {
                lock (mLock)
                {
                    // The copies are made under the lock, so the caller sees one consistent
                    // snapshot and cannot change a player's score.
                    return mPlayers.ConvertAll(p => new PlayerData { UID = p.Data.UID, IPAddress = p.Data.IPAddress, Name = p.Data.Name, Score = p.Data.Score }).ToArray();
                }
            }
        }

        public void DisconnectAllPlayers()
        {
            lock (mLock)
            {
                // Iterates a copy because Leave removes from mPlayers. Taking mLock here while
                // Leave takes it again is allowed because Monitor locks are reentrant.
                foreach (Player player in mPlayers.ToArray())
                {
                    Leave(player);
                }
            }
        }

        /// <summary>
        /// Ends the rounds and closes every connection, joined or not.
        /// </summary>
        internal void Stop()
        {
            lock (mLock)
            {
                mStopped = true;
                // Wakes the round thread so that it sees mStopped at once rather than at the end
                // of its wait.
                Monitor.PulseAll(mLock);
                foreach (Player connection in mConnections)
                {
                    // Closing ends each connection's blocked read, so its Serve thread cleans up
                    // in its finally block.
                    connection.Close();
                }
            }
        }

        internal void Connect(TcpClient aClient)
        {
            new Thread(() => Serve(aClient)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Reads the client's lines until its connection ends.
        /// </summary>
        void Serve(TcpClient aClient)
        {
            Player player = null;
            try
            {
                player = new Player(aClient);
                lock (mLock)
                {
                    // A connection that arrives after Stop is dropped here; the finally block
                    // still closes it.
                    if (mStopped)
                    {
                        return;
                    }
                    mConnections.Add(player);
                }

                bool joined = false;
                string line;
                while (null != (line = player.Reader.ReadLine()))
                {
                    // Runs of spaces are collapsed, so "JOIN  ann" is two words.
                    string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    RPSData.Move move;
                    // JOIN takes a name and an optional password; a missing password is compared
                    // as the empty string. A second JOIN after joining falls through to the error
                    // reply.
                    if (!joined && words.Length >= 2 && words.Length <= 3 && words[0] == "JOIN")
                    {
                        joined = Join(player, words[1], words.Length == 3 ? words[2] : "");
                        if (!joined)
                        {
                            // A refused connection is closed rather than allowed to try again.
                            break;
                        }
                    }
                    else if (joined && words.Length == 2 && words[0] == "MOVE" && TryParseMove(words[1], out move))
                    {
                        lock (mLock)
                        {
                            // A move replaces any earlier move this round. The pulse lets the
                            // round thread check whether everyone has now moved.
                            player.Move = move;
                            Monitor.PulseAll(mLock);
                        }
                    }
                    else
                    {
                        // The reply names the command the client is expected to send next.
                        player.Send(joined ? "ERROR MOVE Rock|Paper|Scissors" : "ERROR JOIN <name> [<password>]");
                    }
                }
            }
            catch (IOException)
            {
                // The connection ended.
            }
            catch (SocketException)
            {
                // The connection ended.
            }
            catch (ObjectDisposedException)
            {
                // The connection was closed.
            }
            finally
            {
                if (null != player)
                {
                    // For a connection that never joined, Leave removes and logs nothing and only
                    // closes it.
                    Leave(player);
                    lock (mLock)
                    {
                        mConnections.Remove(player);
                    }
                }
                aClient.Close();
            }
        }

        static bool TryParseMove(string aWord, out RPSData.Move aMove)
        {
            // Matches without regard to case, so "PAPER" and "paper" both give Paper, while
            // "Lizard" matches nothing.
            foreach (RPSData.Move move in Enum.GetValues(typeof(RPSData.Move)))
            {
                if (string.Equals(move.ToString(), aWord, StringComparison.OrdinalIgnoreCase))
                {
                    aMove = move;
                    return true;
                }
            }
            aMove = RPSData.Move.Rock;
            return false;
        }

        /// <summary>
        /// Welcomes the player, or refuses it when the password is wrong or the game is full.
        /// </summary>
        bool Join(Player aPlayer, string aName, string aPassword)
        {
            lock (mLock)
            {
                string refusal = null;
                // The password is checked before room, so a wrong password is reported as such
                // even when the game is full.
                if (aPassword != mPassword)
                {
                    refusal = "password";
                }
                else if (mPlayers.Count >= mMaxNumberOfPlayer)
                {
                    refusal = "full";
                }

                if (null != refusal)
                {
                    aPlayer.Send("REFUSED " + refusal);
                    Logger.InstanceData().Log(aName + " from " + aPlayer.Data.IPAddress + " is refused: " + refusal);
                    return false;
                }

                // A refused JOIN uses up no number, so the first accepted player is 1 whatever was
                // refused before it.
                aPlayer.Data.UID = mNextUID++;
                aPlayer.Data.Name = aName;
                mPlayers.Add(aPlayer);
                aPlayer.Send("WELCOME " + aPlayer.Data.UID + " " + mServerName);
                Logger.InstanceData().Log(aName + " from " + aPlayer.Data.IPAddress + " joins as player " + aPlayer.Data.UID);
                return true;
            }
        }

        /// <summary>
        /// Takes the player out of the game and closes its connection.
        /// </summary>
        void Leave(Player aPlayer)
        {
            lock (mLock)
            {
                // Remove returns false when the player never joined or has already left, so a
                // second Leave logs nothing.
                if (mPlayers.Remove(aPlayer))
                {
                    Logger.InstanceData().Log(aPlayer.Data.Name + " (player " + aPlayer.Data.UID + ") leaves");
                    // The players left may all have moved already.
                    Monitor.PulseAll(mLock);
                }
            }
            aPlayer.Close();
        }

        void RunRounds()
        {
            lock (mLock)
            {
                // The lock is held for the whole loop and released only while WaitUntil waits.
                for (int round = 1; !mStopped; round++)
                {
                    SendToAll("ROUND " + round);
                    // A changed round time applies from the next round, since the end is fixed
                    // here.
                    DateTime roundEnd = DateTime.UtcNow + mRoundMaxTime;
                    // Loops until the game stops, every joined player has moved, or the time is
                    // up. With no players the round always runs its full time.
                    while (!mStopped && !(mPlayers.Count > 0 && mPlayers.TrueForAll(p => p.Move.HasValue)) && WaitUntil(roundEnd))
                    {
                    }
                    if (mStopped)
                    {
                        break;
                    }

                    switch (mScoringMethod)
                    {
                        case RPSData.ScoringMethod.MostWon:
                            ScoreMostWon();
                            break;
                    }
                    StringBuilder result = new StringBuilder("RESULT " + round);
                    foreach (Player player in mPlayers)
                    {
                        result.Append(" " + player.Data.Name + "=" + player.Data.Score);
                        // Clearing the moves here makes a move sent during the break count for the
                        // next round.
                        player.Move = null;
                    }
                    SendToAll(result.ToString());

                    DateTime breakEnd = DateTime.UtcNow + mBreakTime;
                    // A zero break ends at once, because WaitUntil returns false when no time is
                    // left.
                    while (!mStopped && WaitUntil(breakEnd))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Waits on mLock until pulsed or aEnd; false when aEnd has passed.
        /// </summary>
        bool WaitUntil(DateTime aEnd)
        {
            // Must be called holding mLock. Returns true after any wait, whether pulsed or timed
            // out, and the caller rechecks its condition; the next call returns false once aEnd
            // has passed.
            TimeSpan left = aEnd - DateTime.UtcNow;
            if (left <= TimeSpan.Zero)
            {
                return false;
            }
            Monitor.Wait(mLock, left);
            return true;
        }

        /// <summary>
        /// Every move is played against every other move; the players with the most wins, if
        /// they have any, score one point each. A player who did not move takes no part.
        /// </summary>
        void ScoreMostWon()
        {
            // Players who have not moved are left out, so a single mover has no one to beat and
            // scores nothing.
            List<Player> movers = mPlayers.FindAll(p => p.Move.HasValue);
            int[] wins = new int[movers.Count];
            for (int i = 0; i < movers.Count; i++)
            {
                // Each mover is compared with every mover, itself included. With Rock=0, Paper=1
                // and Scissors=2, Rock against Scissors gives (0-2+3)%3=1, a win; Rock against
                // Paper gives 2, a loss; equal moves give 0, so a player's own move never counts.
                foreach (Player other in movers)
                {
                    // Rock, Paper, Scissors: each beats the one before it, Rock beats Scissors.
                    if (((int)movers[i].Move.Value - (int)other.Move.Value + 3) % 3 == 1)
                    {
                        wins[i]++;
                    }
                }
            }

            // Starting at zero means a round that nobody wins, such as all Paper, scores no one.
            // When Rock, Paper and Scissors are all played, each has one win and all three score.
            int mostWins = 0;
            foreach (int w in wins)
            {
                mostWins = Math.Max(mostWins, w);
            }
            for (int i = 0; i < movers.Count && mostWins > 0; i++)
            {
                if (wins[i] == mostWins)
                {
                    movers[i].Data.Score++;
                }
            }
        }

        void SendToAll(string aLine)
        {
            foreach (Player player in mPlayers)
            {
                player.Send(aLine);
            }
        }
    }
}
