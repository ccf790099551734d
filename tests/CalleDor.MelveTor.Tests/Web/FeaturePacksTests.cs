using System.Linq;
using MelveTor.Web;
using Xunit;

namespace CalleDor.MelveTor.Tests.Web
{
    public class FeaturePacksTests
    {
        [Fact]
        public void FeaturePacks_AreFoundByTypeAndByCategory()
        {
            var pack = FeaturePacks.GetFeaturePack(FeaturePacks.LinkBdAccountsFeaturePack.FeaturePackType);
            var buildingPacks = FeaturePacks.GetFeaturePacks(OnlineServiceCategory.BuildingDepartment).ToList();

            // Lookup returns the registered instance itself, not a copy.
            Assert.Same(FeaturePacks.LinkBdAccountsFeaturePack, pack);
            Assert.Equal(pack.Title, FeaturePacks.GetTitle(pack.FeaturePackType));
            Assert.NotEmpty(buildingPacks);
            Assert.All(buildingPacks, p => Assert.Contains(OnlineServiceCategory.BuildingDepartment, p.OnlineServiceCategories));
            // FeaturePackType.None has no pack, and the lookup gives null instead of throwing.
            Assert.Null(FeaturePacks.GetFeaturePack(FeaturePackType.None));
        }
    }
}
