using System;
using System.Linq;
using Microsoft.Win32;

namespace MelveTor.Tools
{
    /// <summary>
    /// Reads which .NET Framework the machine has from the registry keys its setup writes.
    /// </summary>
    public static class GetDotNetVersion
    {
        private const string NdpKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\";

        /// <summary>
        /// The 4.5 or later version that the v4 "Release" value names, or null when there is none.
        /// </summary>
        public static string Get45PlusFromRegistry()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(NdpKey + @"v4\Full\"))
            {
                object release = key?.GetValue("Release");
                if (release == null)
                {
                    return null;
                }

                int value = Convert.ToInt32(release);
                var versions = new[]
                {
                    Tuple.Create(528040, "4.8"), Tuple.Create(461808, "4.7.2"), Tuple.Create(461308, "4.7.1"), Tuple.Create(460798, "4.7"),
                    Tuple.Create(394802, "4.6.2"), Tuple.Create(394254, "4.6.1"), Tuple.Create(393295, "4.6"), Tuple.Create(379893, "4.5.2"),
                    Tuple.Create(378675, "4.5.1"), Tuple.Create(378389, "4.5")
                };
                return versions.Where(v => value >= v.Item1).Select(v => v.Item2).FirstOrDefault();
            }
        }

        /// <summary>
        /// The highest version below 4.5 that has its own NDP key, or null when there is none.
        /// </summary>
        public static string GetLatestBefore45FromRegistry()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(NdpKey))
            {
                if (key == null)
                {
                    return null;
                }

                return key.GetSubKeyNames()
                          .Where(name => name.StartsWith("v", StringComparison.OrdinalIgnoreCase) && name.Length > 1 && char.IsDigit(name[1]))
                          .OrderBy(name => new Version(name.Substring(1).Split('.').Length == 1 ? name.Substring(1) + ".0" : name.Substring(1)))
                          .Select(name => name.Substring(1))
                          .LastOrDefault();
            }
        }

        /// <summary>
        /// Whether 4.5 or later runs here: its registry release, or else the runtime's own types
        /// (a runtime without those keys, such as Mono, still has them).
        /// </summary>
        public static bool Is45OrLaterInstalled()
        {
            return Get45PlusFromRegistry() != null || Type.GetType("System.Reflection.ReflectionContext", false) != null;
        }
    }
}
