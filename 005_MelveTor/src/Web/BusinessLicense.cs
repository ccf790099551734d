/*
 * Groups the Business Licensing feature packs under an abstract base that sets price and unit
 * percent to zero, reports IsApplicationType.BusinessLicensing and yields the BusinessLicensing
 * service category alone. Concrete subclasses pass their FeaturePackType to the base constructor
 * and return a fixed title and description. CloudRenewLicenseFeaturePack is the one subclass that
 * sets a non-zero price.
 */
using System.Collections.Generic;

namespace MelveTor.Web
{
    public abstract class BusinessLicenseFeaturePack : FeaturePack
    {
        /// <summary>
        /// Zero overrides FeaturePack's defaults of 2.00 price and 20.00 unit percent for the whole
        /// group.
        /// </summary>
        public override double DefaultPrice { get { return 0.00D; } }
        public override double DefaultUnitPercent { get { return 0.00D; } }
        public override IsApplicationType IsApplicationType { get { return IsApplicationType.BusinessLicensing; } }
        /// <summary>
        /// Yields one category per enumeration; FeaturePackCategories merges the type numbers of
        /// the packs found by this category into its BusinessLicensing list.
        /// </summary>
        public override IEnumerable<OnlineServiceCategory> OnlineServiceCategories { get { yield return OnlineServiceCategory.BusinessLicensing; } }

        /// <summary>
        /// Protected, so only subclasses create packs, and each must name its own FeaturePackType
        /// for the lookups to tell it apart.
        /// </summary>
        protected BusinessLicenseFeaturePack(FeaturePackType featurePackType) : base(featurePackType) { }
    }

    public class CloudEditBusinessRequestFeaturePack : BusinessLicenseFeaturePack
    {
        public CloudEditBusinessRequestFeaturePack() : base(FeaturePackType.BL_CloudEditBusinessRequest) { }
        public override string Title { get { return "Cloud Business License Edit Business Request"; } }
        public override string Description { get { return @"This allows for users to request to edit their associated business information in the Business Licensing module from the BSAO Portal"; } }
    }

    public class CloudManageBusinessesFeaturePack : BusinessLicenseFeaturePack
    {
        public CloudManageBusinessesFeaturePack() : base(FeaturePackType.BL_CloudManageBusinesses) { }
        public override string Title { get { return "Cloud Business License Manage Businesses"; } }
        public override string Description { get { return @"This allows for users to manage their businesses and licenses from the BSAO Portal"; } }
    }

    public class CloudRequestLinkToBusinessFeaturePack : BusinessLicenseFeaturePack
    {
        public CloudRequestLinkToBusinessFeaturePack() : base(FeaturePackType.BL_CloudRequestLinkToBusiness) { }
        public override string Title { get { return "Cloud Business License Request Link to Business"; } }
        public override string Description { get { return @"This allows for users to request to link their account to a Business in the Business Licensing module from the BSAO Portal"; } }
    }

    public class EditBusinessInformationFeaturePack : BusinessLicenseFeaturePack
    {
        public EditBusinessInformationFeaturePack() : base(FeaturePackType.BL_EditBusinessInformation) { }
        public override string Title { get { return "Business License Edit Business Information"; } }
        public override string Description { get { return @"This allows for users to request changes to Business Information from the NORDEVEX Portal"; } }
    }

    public class CloudRenewLicenseFeaturePack : BusinessLicenseFeaturePack
    {
        /// <summary>
        /// Restores a price of 2.00 while DefaultUnitPercent stays at the group's 0.00, so this
        /// pack reports price 2.00 and unit percent 0.00 rather than the base 20.00.
        /// </summary>
        public override double DefaultPrice { get { return 2.00D; } }
        public CloudRenewLicenseFeaturePack() : base(FeaturePackType.BL_CloudRenewLicense) { }
        public override string Title { get { return "Cloud Business License Renew License"; } }
        public override string Description { get { return @"This allows for users to renew licenses from the BSAO Portal"; } }
    }
}
