// Stands in for the online game service's client (GameUp.Client): logins, accounts and public leaderboards, answered at
// once from the in-process service in Store.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameUp
{
    public static class Client
    {
        public static string ApiKey { get; set; }

        // The achievements as the service's settings hold them (id -> name, description), in the order registered.
        internal static readonly Dictionary<string, (string Name, string Description)> achievements =
            new Dictionary<string, (string, string)>();

        // For the host: registers an achievement of the game's own table.
        public static void RegisterAchievement(string id, string name, string description) => achievements[id] = (name, description);

        public static void Ping(Action onSuccess, Action<int, string> onError) => Store.Request(onError, store => onSuccess);

        public static void LoginAnonymous(string deviceId, Action<SessionClient> onSuccess, Action<int, string> onError) =>
            Store.Request(onError, store =>
            {
                string gamerId = store.Gamers.FirstOrDefault(g => g.Value.Device == deviceId).Key
                    ?? store.NewGamer(new Account { Device = deviceId, Nickname = "Guest" });
                SessionClient session = store.NewSession(gamerId);
                return () => onSuccess(session);
            });

        public static void LoginEmail(string email, string password, Action<SessionClient> onSuccess, Action<int, string> onError) =>
            Store.Request(onError, store =>
            {
                string gamerId = store.Gamers.FirstOrDefault(g => g.Value.Email == email && g.Value.Password == password).Key
                    ?? throw new Refused(401, "Email or password is incorrect");
                SessionClient session = store.NewSession(gamerId);
                return () => onSuccess(session);
            });

        // A guest session passed in becomes the new account (its progress stays); without one a new gamer is made.
        public static void CreateEmailAccount(string email, string password, string passwordConfirm, string name, string nickname,
            SessionClient session, Action<SessionClient> onSuccess, Action<int, string> onError) =>
            Store.Request(onError, store =>
            {
                if (email == null || !email.Contains('@'))
                    throw new Refused(400, "'email' is not a valid email address");
                if (store.Gamers.Values.Any(g => g.Email == email))
                    throw new Refused(400, "Email address already in use");
                if (password == null || password.Length < 8)
                    throw new Refused(400, "Password must be 8+ characters");
                if (password != passwordConfirm)
                    throw new Refused(400, "Passwords do not match");
                string gamerId = null;
                if (session == null || !store.Sessions.TryGetValue(session.Serialize(), out gamerId) || store.Gamers[gamerId].Email != null)
                    gamerId = store.NewGamer(new Account());
                Account account = store.Gamers[gamerId];
                account.Device = null;
                account.Email = email;
                account.Password = password;
                account.Name = name;
                account.Nickname = nickname;
                SessionClient registered = store.NewSession(gamerId);
                return () => onSuccess(registered);
            });

        /// <summary>
        /// The service sends a password-reset message to the address. Here only the address's
        /// existence is checked, and nothing is sent or changed.
        /// </summary>
        public static void ResetEmailAccount(string email, Action onSuccess, Action<int, string> onError) =>
            Store.Request(onError, store =>
                store.Gamers.Values.Any(g => g.Email == email) ? onSuccess : throw new Refused(404, "Email address not found"));

        public static void Leaderboard(string id, int limit, int offset, bool unused, Action<Leaderboard> onSuccess,
            Action<int, string> onError) =>
            Store.Request(onError, store =>
            {
                store.Leaderboards.TryGetValue(id, out Dictionary<string, long> best);
                Leaderboard.Entry[] entries = (best ?? new Dictionary<string, long>())
                    .OrderByDescending(b => b.Value).Skip(offset).Take(limit)
                    .Select(b => new Leaderboard.Entry(store.Gamers[b.Key].Nickname, b.Value)).ToArray();
                return () => onSuccess(new Leaderboard(entries));
            });
    }
}
