// Replacement for KiloWatt.Runtime.Support.Profile (a small timing library): named timers.
// Get(name) gives one timer per name; Measure() times a using-block; GetTime(name) is the last measure in ms; Dump() writes them all.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace KiloWatt.Runtime.Support
{
    public class Profile : IDisposable
    {
        static readonly Dictionary<string, Profile> Profiles = new Dictionary<string, Profile>();

        public readonly string Name;
        public float Time;
        readonly Stopwatch Watch = new Stopwatch();

        Profile(string name)
        {
            Name = name;
        }

        public static Profile Get(string name)
        {
            lock (Profiles)
            {
                Profile profile;
                if (!Profiles.TryGetValue(name, out profile))
                    Profiles[name] = profile = new Profile(name);
                return profile;
            }
        }

        public static float GetTime(string name)
        {
            return Get(name).Time;
        }

        public static void Dump()
        {
            lock (Profiles)
            {
                foreach (Profile profile in Profiles.Values)
                    Console.WriteLine(profile.Name + ": " + profile.Time + " ms");
            }
        }

        public IDisposable Measure()
        {
            Watch.Restart();
            return this;
        }

        public void Dispose()
        {
            Time = (float)Watch.Elapsed.TotalMilliseconds;
        }
    }
}
