// Stands in for the online game service's answers (GameUp): gamer, achievements, leaderboards, ranks and purchase
// verification, as the scripts read them.
using System.Collections.Generic;

namespace GameUp
{
    public class Gamer
    {
        public string GamerId { get; }
        public string Nickname { get; }

        internal Gamer(string gamerId, string nickname)
        {
            GamerId = gamerId;
            Nickname = nickname;
        }
    }

    public class Achievement
    {
        readonly bool completed;
        public string Name { get; }
        public string Description { get; }

        internal Achievement(string name, string description, bool completed)
        {
            Name = name;
            Description = description;
            this.completed = completed;
        }

        public bool IsCompleted() => completed;
    }

    public class AchievementList
    {
        public Achievement[] Achievements { get; }

        internal AchievementList(Achievement[] achievements)
        {
            Achievements = achievements;
        }

        public IEnumerator<Achievement> GetEnumerator() => ((IEnumerable<Achievement>)Achievements).GetEnumerator();
    }

    public class Leaderboard
    {
        public Entry[] Entries { get; }

        internal Leaderboard(Entry[] entries)
        {
            Entries = entries;
        }

        public IEnumerator<Entry> GetEnumerator() => ((IEnumerable<Entry>)Entries).GetEnumerator();

        public class Entry
        {
            public string Name { get; }
            public long Score { get; }

            internal Entry(string name, long score)
            {
                Name = name;
                Score = score;
            }
        }
    }

    public class LeaderboardAndRank
    {
        public Rank Rank { get; }

        internal LeaderboardAndRank(Rank rank)
        {
            Rank = rank;
        }
    }

    /// <summary>
    /// Holds only the kept score. The service's rank answer also gives the gamer's position on the
    /// board, which nothing here computes.
    /// </summary>
    public class Rank
    {
        public long Score { get; }

        internal Rank(long score)
        {
            Score = score;
        }
    }

    public class PurchaseVerification
    {
        internal PurchaseVerification()
        {
        }
    }
}
