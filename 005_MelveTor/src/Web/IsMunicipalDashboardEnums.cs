/*
 * Defines dashboard measures and a bond rating scale, attaching display and formatting data to
 * members through attributes. Description holds the label; DetailedDescription, TrendType,
 * DecimalPrecision and FormatType add longer text, the expected direction of change, a decimal
 * count and a format, but only on the members that declare them. Each measure enum ends with
 * USER_DEFINED, labelled Custom and carrying no other attribute.
 */
using System.ComponentModel;

namespace MelveTor.Web
{
    /// <summary>
    /// Ordered from lowest to highest rating: C is 0 and Aaa is 20, so a higher integer means a
    /// higher rating. Each Description repeats the member name.
    /// </summary>
    public enum IsMunicipalDashboard_MoodysBondRatingTypes
    {
        [Description("C")]
        C = 0,
        [Description("Ca")]
        Ca,
        [Description("Caa3")]
        Caa3,
        [Description("Caa2")]
        Caa2,
        [Description("Caa1")]
        Caa1,
        [Description("B3")]
        B3,
        [Description("B2")]
        B2,
        [Description("B1")]
        B1,
        [Description("Ba3")]
        Ba3,
        [Description("Ba2")]
        Ba2,
        [Description("Ba1")]
        Ba1,
        [Description("Baa3")]
        Baa3,
        [Description("Baa2")]
        Baa2,
        [Description("Baa1")]
        Baa1,
        [Description("A3")]
        A3,
        [Description("A2")]
        A2,
        [Description("A1")]
        A1,
        [Description("Aa3")]
        Aa3,
        [Description("Aa2")]
        Aa2,
        [Description("Aa1")]
        Aa1,
        [Description("Aaa")]
        Aaa
    }

    /// <summary>
    /// All three named measures expect a decrease, but only ViolentCrimes sets DecimalPrecision(1);
    /// PropertyCrimes and TrafficIncidents declare none.
    /// </summary>
    public enum IsMunicipalDashboard_PublicSafety
    {
        [Description("Violent crimes per thousand")]
        [DetailedDescription("The data reported here is consistent with the Michigan Incident Crime Reporting Guidelines.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedDecrease)]
        [DecimalPrecision(1)]
        ViolentCrimes = 0,
        [Description("Property crimes per thousand")]
        [DetailedDescription("The data reported here is consistent with the Michigan Incident Crime Reporting Guidelines.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedDecrease)]
        PropertyCrimes,
        [Description("Traffic injuries or fatalities")]
        [DetailedDescription("The data here is from the Traffic Crash Report (UD-10). The information on the Traffic Crash Report (UD-10) does not distinguish between serious injury and minor injury.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedDecrease)]
        TrafficIncidents,
        /// <summary>
        /// USER_DEFINED is 3 here.
        /// </summary>
        [Description("Custom")]
        USER_DEFINED
    }

    /// <summary>
    /// PercentGFToArts and PercentCommRecycling use the Percent format, while MilesSidewalk and
    /// AcresOfPark set one decimal; PercentGFToArts alone is AlwaysNeutral.
    /// </summary>
    public enum IsMunicipalDashboard_QualityOfLife
    {
        [Description("Miles of sidewalks and non-motorized trails per mile of local roads")]
        [DetailedDescription("The data should be consistent with the most recent audited Act 51 reports, as required under Public Act 51 of 1951.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedIncrease)]
        [DecimalPrecision(1)]
        MilesSidewalk = 0,
        [Description("Percent of general fund budget committed to arts, culture and recreation")]
        [DetailedDescription("This identifies how much of the general fund budget is expended on the arts/culture. It utilizes the most recent audited financial statements as the source data.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.AlwaysNeutral)]
        [FormatType(IsMunicipalDashboard_FormatType.Percent)]
        PercentGFToArts,
        [Description("Acres of park per thousand residents")]
        [DetailedDescription("This reports the number of acres of total parkland, developed and undeveloped, and utilize the most recent census data, or other recognized population estimate such as your regional council of government.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedIncrease)]
        [DecimalPrecision(1)]
        AcresOfPark,
        [Description("Percent of community with curbside recycling")]
        [DetailedDescription("This reports the percentage of the community that has access to, but not necessarily utilizing, curbside recycling.")]
        [TrendType(IsMunicipalDashboard_TrendTypes.ExpectedIncrease)]
        [FormatType(IsMunicipalDashboard_FormatType.Percent)]
        PercentCommRecycling,
        /// <summary>
        /// USER_DEFINED is 4 here, one more than in the public safety list.
        /// </summary>
        [Description("Custom")]
        USER_DEFINED
    }

    /// <summary>
    /// ExpectedIncrease is 0, so an unset or default value of this type reads as ExpectedIncrease.
    /// </summary>
    public enum IsMunicipalDashboard_TrendTypes
    {
        ExpectedIncrease = 0,
        ExpectedDecrease,
        AlwaysNeutral
    }
}
