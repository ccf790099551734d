/*
 * State and territory postal codes, ordered alphabetically by full name rather than by code.
 * Values are positional, so inserting a member shifts every later number.
 */
namespace MelveTor.Licensing
{
    public enum UnitedStates
    {
        AL, AK, AS, AZ, AR,
        CA, CO, CT, DE, DC,
        FM, FL, GA, GU, HI,
        ID, IL, IN, IA, KS,
        KY, LA, ME, MH, MD,
        MA, MI, MN, MS, MO,
        MT, NE, NV, NH, NJ,
        NM, NY, NC, ND, MP,
        OH, OK, OR, PW, PA,
        PR, RI, SC, SD, TN,
        TX, UT, VT, VI, VA,
        WA, WV, WI, WY
    }
}
