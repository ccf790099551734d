/*
 * Describes a municipal dashboard as enums: categories, bond rating grades, and the measures for
 * fiscal stability and economic strength. Each member's Description attribute is its display
 * label; measures also carry a DetailedDescription and a TrendType, and some carry a FormatType
 * and a DecimalPrecision. A reflection-based reader gets null for any attribute a member lacks, so
 * it must handle that case, since the custom entries carry only a Description.
 */
namespace MelveTor.Web
{
    /// <summary>
    /// Fixed categories are 0 to 3 and the custom one is 4; the numbers are explicit, so reordering
    /// source lines leaves them unchanged.
    /// </summary>
    public enum IsMunicipalDashboard_Categories
    {
        [System.ComponentModel.Description("Fiscal Stability")]
        FiscalStability = 0,

        [System.ComponentModel.Description("Economic Strength")]
        EconomicStrength = 1,

        [System.ComponentModel.Description("Public Safety")]
        PublicSafety = 2,

        [System.ComponentModel.Description("Quality of Life")]
        QualityOfLife = 3,

        [System.ComponentModel.Description("Custom")]
        USER_DEFINED = 4
    }

    /// <summary>
    /// Grades rise with credit quality, from D at 0 to AAA+ at 23, so plain integer comparison
    /// ranks them: BBB- (12) ranks above BB+ (11). Description holds the grade symbol because '+'
    /// and '-' cannot appear in identifiers, so display and parsing go through it, not ToString.
    /// </summary>
    public enum IsMunicipalDashboard_BondRatingTypes
    {
        [System.ComponentModel.Description("D")]
        D = 0,

        [System.ComponentModel.Description("C")]
        C = 1,

        [System.ComponentModel.Description("CC")]
        CC = 2,

        [System.ComponentModel.Description("CCC-")]
        CCCMinus = 3,

        [System.ComponentModel.Description("CCC")]
        CCC = 4,

        [System.ComponentModel.Description("CCC+")]
        CCCPlus = 5,

        [System.ComponentModel.Description("B-")]
        BMinus = 6,

        [System.ComponentModel.Description("B")]
        B = 7,

        [System.ComponentModel.Description("B+")]
        BPlus = 8,

        [System.ComponentModel.Description("BB-")]
        BBMinus = 9,

        [System.ComponentModel.Description("BB")]
        BB = 10,

        [System.ComponentModel.Description("BB+")]
        BBPlus = 11,

        [System.ComponentModel.Description("BBB-")]
        BBBMinus = 12,

        [System.ComponentModel.Description("BBB")]
        BBB = 13,

        [System.ComponentModel.Description("BBB+")]
        BBBPlus = 14,

        [System.ComponentModel.Description("A-")]
        AMinus = 15,

        [System.ComponentModel.Description("A")]
        A = 16,

        [System.ComponentModel.Description("A+")]
        APlus = 17,

        [System.ComponentModel.Description("AA-")]
        AAMinus = 18,

        [System.ComponentModel.Description("AA")]
        AA = 19,

        [System.ComponentModel.Description("AA+")]
        AAPlus = 20,

        [System.ComponentModel.Description("AAA-")]
        AAAMinus = 21,

        [System.ComponentModel.Description("AAA")]
        AAA = 22,

        [System.ComponentModel.Description("AAA+")]
        AAAPlus = 23,
    }

    /// <summary>
    /// Values 0 to 6 are the standard measures, USER_DEFINED is 7 and BondRating follows at 8, so
    /// here the custom entry is not the highest value, unlike in EconomicStrength.
    /// </summary>
    public enum IsMunicipalDashboard_FiscalStability
    {
        /// <summary>
        /// The two literals joined with + still form one constant string, as attribute arguments
        /// must be constants; the first ends in a space so the sentences stay apart.
        /// </summary>
        [System.ComponentModel.Description("Annual general fund expenditures per capita")]
        [DetailedDescription("This reflects the changes in expenditures relative to changes in population. " +
                             "It utilizes the most recent census data, or other recognized population estimate such as your regional council of government.  Financial data should be based on the most recent audit financial statements.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedDecrease)]
        [FormatType(IsMunicipalDashboard_FormatType.Currency)]
        AnnualGF = 0,

        /// <summary>
        /// Percent with DecimalPrecision(1); UnfundedOPEB below is also Percent but has no
        /// DecimalPrecision, so its precision comes from whatever default the reader applies.
        /// </summary>
        [System.ComponentModel.Description("Fund balance as a percent of annual general fund expenditures")]
        [DetailedDescription("This shows the percentage of reserve for unforeseeable events.  It utilizes the most recent audited financial statements as the source data.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedIncrease)]
        [FormatType(IsMunicipalDashboard_FormatType.Percent)]
        [DecimalPrecision(1)]
        FundBalance = 1,

        [System.ComponentModel.Description("Unfunded other post employment benefits (OPEB) liability as a percent of annual general fund revenue")]
        [DetailedDescription("This shows how much of the general fund revenue is needed to fund the other post employment benefits (OPEB). It utilizes the most recent audited financial statements as the source data.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedDecrease)]
        [FormatType(IsMunicipalDashboard_FormatType.Percent)]
        UnfundedOPEB = 2,

        [System.ComponentModel.Description("Debt burden per capita")]
        [DetailedDescription("This utilizes the most recent census data, or other recognized population estimate such as your regional council of government. Financial data should be based on the most recent audit financial statements.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedDecrease)]
        [FormatType(IsMunicipalDashboard_FormatType.Currency)]
        DebtBurden = 3,

        /// <summary>
        /// The only measure in the file tagged AlwaysNeutral; all the others expect an increase or
        /// a decrease.
        /// </summary>
        [System.ComponentModel.Description("Percentage of road funding provided by the general fund")]
        [DetailedDescription("This is meant to show what percentage of your local unit's total road funding is provided by the general fund.  It utilizes the most recent audited financial statements as the source data.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.AlwaysNeutral)]
        [FormatType(IsMunicipalDashboard_FormatType.Percent)]
        [DecimalPrecision(1)]
        RoadFunding = 4,

        /// <summary>
        /// Has no FormatType and carries the only DecimalPrecision(2) in the file.
        /// </summary>
        [System.ComponentModel.Description("Ratio of pensioners to employees")]
        [DetailedDescription("This is meant to show the relationship of the number of active employees vs. the number of retirees receiving defined benefit pension payments and! or retiree health care. " +
                             "Employee counts and retiree counts should be as of a common date and update at least annually.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedDecrease)]
        [DecimalPrecision(2)]
        RatioEmployeesRetirees = 5,

        /// <summary>
        /// A simple count, so it has neither FormatType nor DecimalPrecision.
        /// </summary>
        [System.ComponentModel.Description("Number of services delivered via cooperative venture")]
        [DetailedDescription("This is a simple count of services delivered either through an authority or other cooperative venture.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedIncrease)]
        ServicesDelivered = 6,

        /// <summary>
        /// Carries only a Description; lookups of DetailedDescription, TrendType, FormatType or
        /// DecimalPrecision on it find no attribute.
        /// </summary>
        [System.ComponentModel.Description("Custom")]
        USER_DEFINED = 7,

        /// <summary>
        /// Tagged ExpectedIncrease, with no FormatType or DecimalPrecision.
        /// </summary>
        [System.ComponentModel.Description("Bond rating (Standard & Poor's)")]
        [DetailedDescription("A good credit rating enables a municipality to borrow money for construction projects and other needs at the most competitive rates available. This saves millions of taxpayer dollars in interest payments. ")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedIncrease)]
        BondRating = 8,
    }

    /// <summary>
    /// Measures 0 to 2 come first and USER_DEFINED is 3, so here the custom entry is the highest
    /// value.
    /// </summary>
    public enum IsMunicipalDashboard_EconomicStrength
    {
        [System.ComponentModel.Description("Percent of community with access to high speed broadband")]
        [DetailedDescription("This is the percent of the community that has access to high speed broadband, not how many residents are actively utilizing the service.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedIncrease)]
        [FormatType(IsMunicipalDashboard_FormatType.Percent)]
        CommunityInternetAccess = 0,

        [System.ComponentModel.Description("Percent of community age 25+ with a Bachelor Degree or higher")]
        [DetailedDescription("This information is consistent with the most current census data or what has been made available from the local school district.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedIncrease)]
        [FormatType(IsMunicipalDashboard_FormatType.Percent)]
        CommunityWithDegrees = 1,

        /// <summary>
        /// Measured in years, so it has no FormatType, but it has DecimalPrecision(1); it is the
        /// only ExpectedDecrease measure in this enum.
        /// </summary>
        [System.ComponentModel.Description("Average age of critical infrastructure (years)")]
        [DetailedDescription("This utilizes the most recent audited financial statements as the source data and shows the average age in years of roads, water mains, and sewer lines. Buildings are not reported.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedDecrease)]
        [DecimalPrecision(1)]
        AverageAgeOfCI = 2,

        [System.ComponentModel.Description("Custom")]
        USER_DEFINED = 3,
    }

    /// <summary>
    /// None is 0, so default(IsMunicipalDashboard_FormatType) is None.
    /// </summary>
    public enum IsMunicipalDashboard_FormatType
    {
        None,
        Percent,
        Currency
    }
}
