// Stands in for the online game service's session (GameUp.SessionClient): a token that names a session in the state
// file; every call is answered at once from the in-process service in Store.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameUp
{
    public class SessionClient
    {
        readonly string token;

        SessionClient(string token)
        {
            this.token = token;
        }

        public static SessionClient Deserialize(string token) => new SessionClient(token);
        public string Serialize() => token;

        string GamerId(Store store) =>
            store.Sessions.TryGetValue(token ?? "", out string gamerId) ? gamerId : throw new Refused(401, "Session is not valid");
        Account Me(Store store) => store.Gamers[GamerId(store)];

        public void Ping(Action onSuccess, Action<int, string> onError) =>
            Store.Request(onError, store =>
            {
                Me(store);
                return onSuccess;
            });

        public void StorageGet(string key, Action<IDictionary<string, string>> onSuccess, Action<int, string> onError) =>
            Store.Request(onError, store =>
            {
                if (!Me(store).Storage.TryGetValue(key, out Dictionary<string, string> values))
                    throw new Refused(404, "not found");
                return () => onSuccess(values);
            });

        public void StoragePut(string key, IDictionary<string, string> values, Action onSuccess, Action<int, string> onError) =>
            Store.Request(onError, store =>
            {
                Me(store).Storage[key] = new Dictionary<string, string>(values);
                return onSuccess;
            });

        // An achievement not yet completed is completed and answered; one already completed gets the plain success.
        public void Achievement(string id, Action onSuccess, Action<Achievement> onComplete, Action<int, string> onError) =>
            Store.Request(onError, store =>
            {
                Account me = Me(store);
                if (!Client.achievements.TryGetValue(id, out var texts))
                    throw new Refused(404, "Achievement not found");
                if (me.Achievements.Contains(id))
                    return onSuccess;
                me.Achievements.Add(id);
                return () => onComplete(new Achievement(texts.Name, texts.Description, true));
            });

        public void Achievements(Action<AchievementList> onSuccess, Action<int, string> onError) =>
            Store.Request(onError, store =>
            {
                Account me = Me(store);
                Achievement[] list = Client.achievements
                    .Select(a => new Achievement(a.Value.Name, a.Value.Description, me.Achievements.Contains(a.Key))).ToArray();
                return () => onSuccess(new AchievementList(list));
            });

        public void Gamer(Action<Gamer> onSuccess, Action<int, string> onError) =>
            Store.Request(onError, store =>
            {
                string gamerId = GamerId(store);
                Gamer gamer = new Gamer(gamerId, store.Gamers[gamerId].Nickname);
                return () => onSuccess(gamer);
            });

        public void UpdateGamer(string nickname, Action onSuccess, Action<int, string> onError) =>
            Store.Request(onError, store =>
            {
                Me(store).Nickname = nickname;
                return onSuccess;
            });

        public void LeaderboardAndRank(string id, Action<LeaderboardAndRank> onSuccess, Action<int, string> onError) =>
            Store.Request(onError, store =>
            {
                string gamerId = GamerId(store);
                if (!store.Leaderboards.TryGetValue(id, out Dictionary<string, long> best) || !best.TryGetValue(gamerId, out long score))
                    throw new Refused(404, "Gamer has no rank on this leaderboard");
                return () => onSuccess(new LeaderboardAndRank(new Rank(score)));
            });

        // The board keeps each gamer's best score.
        public void UpdateLeaderboard(string id, long score, Action<Rank> onSuccess, Action<int, string> onError) =>
            Store.Request(onError, store =>
            {
                string gamerId = GamerId(store);
                if (!store.Leaderboards.TryGetValue(id, out Dictionary<string, long> best))
                    store.Leaderboards[id] = best = new Dictionary<string, long>();
                if (!best.TryGetValue(gamerId, out long kept) || score > kept)
                    best[gamerId] = score;
                Rank rank = new Rank(best[gamerId]);
                return () => onSuccess(rank);
            });

        // Only a token that the billing stand-in issued for a paid purchase passes.
        public void PurchaseVerifyGoogleProduct(string token, string product, Action<PurchaseVerification> onSuccess,
            Action<int, string> onError) =>
            Store.Request(onError, store =>
            {
                GamerId(store);
                if (token == null || !OnePF.OpenIAB.tokens.Contains(token))
                    throw new Refused(400, "Purchase could not be verified");
                return () => onSuccess(new PurchaseVerification());
            });
    }
}
