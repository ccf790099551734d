using System;
using System.Linq;
using Microsoft.Win32;

namespace MelveTor.Tools
{
    /// <summary>
    /// Finds the installed .NET Framework version the documented way: the Release value of the
    /// v4\Full setup key for 4.5 and later, the Version values of the older setup keys before that.
    /// </summary>
    public static class GetDotNetVersion
    {
        private const string SetupKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\";

        private static readonly int[] Releases = { 528040, 461808, 461308, 460798, 394802, 394254, 393295, 379893, 378675, 378389 };
        private static readonly string[] Versions = { "4.8", "4.7.2", "4.7.1", "4.7", "4.6.2", "4.6.1", "4.6", "4.5.2", "4.5.1", "4.5" };

        private static int? GetRelease()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SetupKey + @"v4\Full"))
            {
                object release = key == null ? null : key.GetValue("Release");
                return release == null ? (int?)null : Convert.ToInt32(release);
            }
        }

        /// <summary>
        /// True when 4.5 or later is there; without the registry (Mono) the 4.5 types decide.
        /// </summary>
        public static bool Is45OrLaterInstalled()
        {
            int? release = GetRelease();
            return release.HasValue ? release.Value >= 378389 : Type.GetType("System.Reflection.ReflectionContext", false) != null;
        }

        /// <summary>
        /// "4.5" to "4.8", "4.8 or later" above it, or an empty string when 4.5 or later is not installed.
        /// </summary>
        public static string Get45PlusFromRegistry()
        {
            int? release = GetRelease();
            if (!release.HasValue)
            {
                return string.Empty;
            }
            if (release.Value > Releases[0])
            {
                return Versions[0] + " or later";
            }
            int index = Array.FindIndex(Releases, value => release.Value >= value);
            return index < 0 ? string.Empty : Versions[index];
        }

        /// <summary>
        /// The highest Version value among the setup keys of the versions before 4.5.
        /// </summary>
        public static string GetLatestBefore45FromRegistry()
        {
            using (RegistryKey setup = Registry.LocalMachine.OpenSubKey(SetupKey))
            {
                if (setup == null)
                {
                    return string.Empty;
                }
                return setup.GetSubKeyNames()
                            .Where(name => name.StartsWith("v", StringComparison.Ordinal))
                            .Select(name =>
                            {
                                using (RegistryKey key = setup.OpenSubKey(name))
                                {
                                    return Convert.ToString(key.GetValue("Version", string.Empty));
                                }
                            })
                            .Where(version => version.Length > 0)
                            .OrderByDescending(version => new Version(version))
                            .FirstOrDefault() ?? string.Empty;
            }
        }
    }
}
