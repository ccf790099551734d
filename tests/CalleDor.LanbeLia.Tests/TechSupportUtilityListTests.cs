using System.Linq;
using LanbeLia;
using LanbeLia.TechSupportUtilities;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The tech-support utility list: each listed type builds a named utility, which the picker's list then holds.</summary>
    public class TechSupportUtilityListTests
    {
        [Fact]
        public void EveryListedUtilityBuildsANamedUtilityAndRegisters()
        {
            var techSupport = new SystemTechSupportUtilities(null);
            var listed = techSupport.GetTechSupportUtilities();
            Assert.Contains("Modify 'Save Database' Setting", listed.Keys);

            foreach (var entry in listed)
            {
                Utility utility = techSupport.CreateInstance(entry.Value) as Utility;
                Assert.NotNull(utility);
                Assert.False(string.IsNullOrEmpty(utility.Name), entry.Key);
                // The manager's list is keyed by the utility's name, as the lookup below shows.
                UtilityManager.AddUtility(utility);
            }
            Assert.IsType<SetSaveDatabaseSettingUtility>(UtilityManager.Utilities["Modify 'Save Database' Setting"]);

            // The second argument prefixes each key with its group, as in "System - ", without
            // changing how many are listed.
            var prefixed = new SystemTechSupportUtilities(null, true).GetTechSupportUtilities();
            Assert.Equal(listed.Count, prefixed.Count);
            Assert.Equal(typeof(CrashProgramUtility), prefixed["System - Crash The Program"]);
        }
    }
}
