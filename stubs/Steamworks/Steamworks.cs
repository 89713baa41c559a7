// Stand-in for the Steam client library. Not Steam: achievements go to an in-memory store, and only
// while the client has been started with SteamClient.Init.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamClient
    {
        internal static bool running;
        internal static readonly HashSet<string> unlocked = new HashSet<string>();

        internal static void Reset()
        {
            running = false;
            unlocked.Clear();
        }

        public static void Init(uint appid, bool asyncCallbacks = true) => running = true;

        public static void RunCallbacks() { }

        public static void Shutdown() => running = false;
    }

    public static class SteamUserStats
    {
        public static bool ResetAll(bool includeAchievements)
        {
            if (includeAchievements) SteamClient.unlocked.Clear();
            return SteamClient.running;
        }
    }
}

namespace Steamworks.Data
{
    public struct Achievement
    {
        private readonly string identifier;

        public Achievement(string name) { identifier = name; }

        /// <summary>Unlocked in the store only while the client runs.</summary>
        public bool State => SteamClient.unlocked.Contains(identifier);

        public bool Trigger(bool apply = true)
        {
            if (!SteamClient.running) return false;
            SteamClient.unlocked.Add(identifier);
            return true;
        }
    }
}
