/*
 * API features numbered 0 to 4; Description gives the display label, which differs from the member
 * name for CraRequest, EnforcementStatus and EPlanReview.
 */
using System.ComponentModel;

namespace MelveTor.Web.Structures.Api
{
    public enum ApiFeatureEnum
    {
        [Description("CRA Request")]
        CraRequest = 0,
        [Description("Dorvinex")]
        Dorvinex,
        [Description("Selectron")]
        Selectron,
        [Description("Enforcement Status")]
        EnforcementStatus,
        [Description("e-PlanREVIEW")]
        EPlanReview
    }
}
