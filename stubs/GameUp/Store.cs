// Stands in for the online game service's server side (GameUp): accounts, sessions, storage, leaderboards and completed
// achievements, kept as JSON in the file named by the environment variable GAMEUP (default gameup.json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameUp
{
    internal class Account
    {
        public string Device;
        public string Email;
        public string Password;
        public string Name;
        public string Nickname;
        public Dictionary<string, Dictionary<string, string>> Storage = new Dictionary<string, Dictionary<string, string>>();
        public List<string> Achievements = new List<string>();
    }

    internal class Store
    {
        public Dictionary<string, Account> Gamers = new Dictionary<string, Account>();           // by gamer id
        public Dictionary<string, string> Sessions = new Dictionary<string, string>();           // token -> gamer id
        public Dictionary<string, Dictionary<string, long>> Leaderboards =
            new Dictionary<string, Dictionary<string, long>>();                                  // board -> gamer id -> best

        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

        static string Path
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAMEUP");
                return string.IsNullOrEmpty(path) ? "gameup.json" : path;
            }
        }

        // One request: 503 while GAMEUP_OFFLINE is 1; otherwise the handler reads and changes the state and gives the
        // answer to call once the state is saved, or throws Refused.
        internal static void Request(Action<int, string> onError, Func<Store, Action> handler)
        {
            if (Environment.GetEnvironmentVariable("GAMEUP_OFFLINE") == "1")
            {
                onError(503, "Service unavailable");
                return;
            }
            Store store = File.Exists(Path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(Path), options) : new Store();
            Action answer;
            try
            {
                answer = handler(store);
            }
            catch (Refused refused)
            {
                onError(refused.Status, refused.Message);
                return;
            }
            File.WriteAllText(Path, JsonSerializer.Serialize(store, options));
            answer();
        }

        internal SessionClient NewSession(string gamerId)
        {
            string token = Guid.NewGuid().ToString("N");
            Sessions[token] = gamerId;
            return SessionClient.Deserialize(token);
        }

        internal string NewGamer(Account account)
        {
            string gamerId = Guid.NewGuid().ToString("N");
            Gamers[gamerId] = account;
            return gamerId;
        }
    }

    internal class Refused : Exception
    {
        public readonly int Status;

        public Refused(int status, string reason) : base(reason)
        {
            Status = status;
        }
    }
}
