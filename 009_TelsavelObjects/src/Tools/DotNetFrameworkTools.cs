/*
 * Reports the newest .NET Framework version found in the local machine registry, or 0.0 when no
 * marker matches or reading the registry throws. GetVersion probes keys from newest to oldest and
 * returns at the first installed marker it finds; GetRegistryValue reads one value and yields null
 * when it is absent.
 */
using System;
using Microsoft.Win32;
using MelveTor.Tools;

namespace Telsavel.Objects.Tools
{
    public static class DotNetFrameworkTools
    {
        /// <summary>
        /// Code taken from https://stackoverflow.com/questions/3487265/programmatically-determine-net-framework-version-installed-on-system
        /// </summary>
        /// <returns></returns>
        public static Version GetVersion()
        {

            try
            {
                // Despite its name, this is true only for a 32-bit process on a 64-bit OS, and in
                // that case the path goes through Wow6432Node.
                var is64bitOS = !Environment.Is64BitProcess && Environment.Is64BitOperatingSystem;
                var regPathWithBit = @"HKEY_LOCAL_MACHINE\SOFTWARE" + (is64bitOS ? @"\Wow6432Node\" : "") + @"Microsoft\";
                object obj = null;
                obj = GetRegistryValue($@"{regPathWithBit}NET Framework Setup\NDP\v4\Full", "Release");
                if (obj is int)
                {
                    var release = (int)obj;
                    // The thresholds are checked in descending order, so the first one not above
                    // the release wins. For example, release 461000 fails the 533320, 528040,
                    // 461808 and 461308 checks and returns 4.7 at 460798.
                    if (release >= 533320)
                        return new Version(4, 8, 1);
                    if (release >= 528040)
                        return new Version(4, 8);
                    if (release >= 461808)
                        return new Version(4, 7, 2);
                    if (release >= 461308)
                        return new Version(4, 7, 1);
                    if (release >= 460798)
                        return new Version(4, 7);
                    if (release >= 394802)
                        return new Version(4, 6, 2);
                    if (release >= 394254)
                        return new Version(4, 6, 1);
                    if (release >= 393295)
                        return new Version(4, 6);
                    if (release >= 379893)
                        return new Version(4, 5, 2);
                    if (release >= 378675)
                        return new Version(4, 5, 1);
                    if (release >= 378389)
                        return new Version(4, 5);
                }
                // Reached when Release is missing, is not an int, or is below every threshold.
                obj = GetRegistryValue($@"{regPathWithBit}NET Framework Setup\NDP\v4\Full", "Install");
                if (obj is int)
                {
                    // Installed versions.
                    var installed = (int)obj;
                    if (installed == 1)
                        return new Version(4, 0);
                }
                obj = GetRegistryValue($@"{regPathWithBit}NET Framework Setup\NDP\v4\Client", "Install");
                if (obj is int)
                {
                    // Installed versions.
                    var installed = (int)obj;
                    if (installed == 1)
                        return new Version(4, 0);
                }
                obj = GetRegistryValue($@"{regPathWithBit}NET Framework Setup\NDP\v3.5", "Install");
                if (obj is int)
                {
                    // Installed versions.
                    var installed = (int)obj;
                    if (installed == 1)
                        return new Version(3, 5);
                }
                obj = GetRegistryValue($@"{regPathWithBit}NET Framework Setup\NDP\v3.0\Setup", "InstallSuccess");
                if (obj is int)
                {
                    // Installed versions
                    var installed = (int)obj;
                    if (installed == 1)
                        return new Version(3, 0);
                }
                obj = GetRegistryValue($@"{regPathWithBit}NET Framework Setup\NDP\v2.0.50727", "Install");
                if (obj is int)
                {
                    // Installed versions.
                    var installed = (int)obj;
                    if (installed == 1)
                        return new Version(2, 0);
                }
                obj = GetRegistryValue($@"{regPathWithBit}NET Framework Setup\NDP\v1.1.4322", "Install");
                if (obj is int)
                {
                    // Installed versions.
                    var installed = (int)obj;
                    if (installed == 1)
                        return new Version(1, 1);
                }
                // This oldest key stores its marker as a string, not an int.
                obj = GetRegistryValue($@"{regPathWithBit}.NETFramework\Policy\v1.0\3705", "Install");
                if (obj is string)
                {
                    var installed = (string)obj;
                    if (installed == "1")
                        return new Version(1, 0);
                }
            }
            catch
            {
                // In case something wrong with registry.
            }
            // Also the result after any exception is swallowed above.
            return new Version(0, 0);
        }

        /// <summary>
        /// Wrapps Registry.GetValue() because of default null value
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="valueName"></param>
        /// <returns></returns>
        private static object GetRegistryValue(string keyName, string valueName)
        {
            // Passing null as the default makes a missing value return null, and a missing key
            // also yields null, so callers test the type with "is" before casting.
            return Registry.GetValue(keyName, valueName, null);
        }

    }

}
