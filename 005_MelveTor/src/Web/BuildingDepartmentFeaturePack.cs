/*
 * Groups the Community Development feature packs under one abstract base that sets FeaturePack's
 * price and unit percent to zero, reports IsApplicationType.CommunityDevelopment and puts every
 * subclass in the BuildingDepartment service category alone. Each concrete subclass only hands its
 * FeaturePackType to the base constructor and returns a fixed title and description. FeaturePacks
 * keeps one static instance of each, and its lookups match packs by that type and by category, so
 * a type value may belong to just one pack.
 */
using System.Collections.Generic;

namespace MelveTor.Web
{
    public abstract class BuildingDepartmentFeaturePack : FeaturePack
    {
        /// <summary>
        /// Zero replaces the base default of 2.00, so these packs carry no price unless a subclass
        /// overrides it again.
        /// </summary>
        public override double DefaultPrice { get { return 0.00D; } }
        /// <summary>
        /// Likewise, zero replaces the base default unit percent of 20.00.
        /// </summary>
        public override double DefaultUnitPercent { get { return 0.00D; } }
        public override IsApplicationType IsApplicationType { get { return IsApplicationType.CommunityDevelopment; } }
        /// <summary>
        /// An iterator, so every enumeration yields BuildingDepartment once;
        /// FeaturePacks.GetFeaturePacks(OnlineServiceCategory) matches on it, and
        /// FeaturePackCategories adds these packs' type numbers to its BuildingDepartment list.
        /// </summary>
        public override IEnumerable<OnlineServiceCategory> OnlineServiceCategories { get { yield return OnlineServiceCategory.BuildingDepartment; } }

        protected BuildingDepartmentFeaturePack(FeaturePackType featurePackType) : base(featurePackType) { }
    }

    public class LinkBdAccountsFeaturePack : BuildingDepartmentFeaturePack
    {
        /// <summary>
        /// The type passed here is the key GetFeaturePack matches on; a second pack with the same
        /// type would make its SingleOrDefault throw.
        /// </summary>
        public LinkBdAccountsFeaturePack() : base(FeaturePackType.CommDev_LinkAccounts) { }
        public override string Title { get { return "Community Development Link NORDEVEX Accounts"; } }
        public override string Description { get { return @"This allows NORDEVEX accounts to be linked to BD records without enabling other features, allowing for a 'pre-registration' period."; } }
    }

    public class PzeProcessApplicationFeaturePack : BuildingDepartmentFeaturePack
    {
        public PzeProcessApplicationFeaturePack() : base(FeaturePackType.CommDev_PzeProcessApplication) { }
        public override string Title { get { return "Community Development Pze Process Application"; } }
        public override string Description { get { return @"This includes the ability to apply for pze process applications online through the Community Development Program."; } }
    }

    public class RequestAccountLinkageFeaturePack : BuildingDepartmentFeaturePack
    {
        public RequestAccountLinkageFeaturePack() : base(FeaturePackType.CommDev_RequestAccountLinkage) { }
        public override string Title { get { return "Request Account Linkage"; } }
        public override string Description { get { return @"This includes the ability for an BSAO user to request to link their account to a name or contractor in the Community Development Program."; } }
    }

    public class UpdateCertificateResponsiblePartyFeaturePack : BuildingDepartmentFeaturePack
    {
        public UpdateCertificateResponsiblePartyFeaturePack() : base(FeaturePackType.CommDev_UpdateCertificateResponsibleParty) { }
        public override string Title { get { return "Update Certificate Parties"; } }
        public override string Description { get { return @"This includes the ability for a Certificate Holder to update the Responsible Party and Agent on Certificates in the Community Development Program."; } }
    }

    public class UpdateContactInformationFeaturePack : BuildingDepartmentFeaturePack
    {
        public UpdateContactInformationFeaturePack() : base(FeaturePackType.CommDev_UpdateContactInformation) { }
        public override string Title { get { return "Update Contact Information"; } }
        public override string Description { get { return @"This includes the ability for an NORDEVEX user to update their related name information in the Community Development Program."; } }
    }
}
