/*
 * Maps a numeric application ID to the list of data file names that belong to that application.
 * The whole class is one static lookup with no shared state, so calls can happen in any order.
 * Each recognized ID builds and returns a new list with its names in a fixed order. An
 * unrecognized ID yields null instead of an empty list.
 */
using System;
using System.Collections.Generic;

namespace IxroZa
{
    /// <summary>
    /// Holds no fields or instance members, so creating an instance gives nothing that calling the
    /// static method directly does not.
    /// </summary>
    public class DefaultFiles
    {
        /// <summary>
        /// Returns a newly built list on every call, so a caller can add or remove entries without
        /// changing what later calls get. IDs 1 through 8, 11 and 12 are recognized; 9, 10, zero,
        /// negatives and everything else fall through to null.
        /// </summary>
        internal static List<string> GetDefaultFileList(int appID)
        {
            switch(appID)
            {
                // For ID 1 the result holds 23 names, in the same order as the Add calls read from
                // left to right and top to bottom.
                case 1:
                    var taxDef= new List<String>();
                    // Several Add calls share a line here, but each still runs in sequence, so the
                    // list order follows the reading order across lines.
                    taxDef.Add("txhist.dat");taxDef.Add("txadjst.dat");taxDef.Add("txbank.dat");
                    taxDef.Add("txclass.dat");taxDef.Add("txcommnt.dat");taxDef.Add("txdda.dat");
                    taxDef.Add("txddalst.dat");taxDef.Add("txglexp.dat");taxDef.Add("txjnldet.dat");
                    taxDef.Add("txjnlhdr.dat");taxDef.Add("txlegal.dat");taxDef.Add("txmort.dat");
                    taxDef.Add("txmsgs.dat");taxDef.Add("txnames.dat");taxDef.Add("txparam.dat");
                    taxDef.Add("txprop.dat");taxDef.Add("txprop2.dat");taxDef.Add("txrecpt.dat");
                    taxDef.Add("txschool.dat");taxDef.Add("txspecl.dat");taxDef.Add("txsplist.dat");
                    // This last entry is a master file name that also appears, with different
                    // casing, in the lists for IDs 2, 5 and 12. The method keeps every string
                    // exactly as written and does not normalize case.
                    taxDef.Add("txunit.dat");taxDef.Add("eqmast.dat");
                    return taxDef;

                // ID 2 returns 15 names. All are uppercase except the last one, which shows that
                // each case's casing is kept as typed.
                case 2:
                    var assDef = new List<String>();
                    assDef.Add("EQPARCEL.DAT");
                    assDef.Add("EQRESB.DAT");
                    assDef.Add("EQMAST.DAT");
                    assDef.Add("EQAGB.DAT");
                    assDef.Add("EQCIB.DAT");
                    assDef.Add("EQLEGAL.DAT");
                    assDef.Add("EQCOMMEN.DAT");
                    assDef.Add("EQSALE.DAT");
                    assDef.Add("EQPERMIT.DAT");
                    assDef.Add("EQSKETCH.DAT");
                    assDef.Add("EQXADDR.DAT");
                    assDef.Add("EQCLSSCH.DAT");
                    assDef.Add("EQLCLOPT.DAT");
                    assDef.Add("EQPARAM.DAT");
                    assDef.Add("eqecf.dat");
                    return assDef;

                case 3:
                    var bpiDef = new List<String>();
                    bpiDef.Add("Permit.Dat"); bpiDef.Add("OCC.Dat"); bpiDef.Add("Inspectn.dat"); bpiDef.Add("Contract.dat");
                    // The second name on this line has no .dat extension. It is added as it
                    // stands, like every other entry.
                    bpiDef.Add("Enforce.dat");  bpiDef.Add("EQ_DBF.BRALANOR");
                    bpiDef.Add("Bond.dat");bpiDef.Add("user.dat"); bpiDef.Add("text.dat");
                    bpiDef.Add("land.dat");bpiDef.Add("licensee.dat"); bpiDef.Add("rate.dat"); 
                    bpiDef.Add("audit.dat");bpiDef.Add("conttype.dat"); bpiDef.Add("name.dat");
                    bpiDef.Add("list.dat");bpiDef.Add("pltype.dat"); bpiDef.Add("letter.dat"); 
                    bpiDef.Add("vio.dat");bpiDef.Add("variance.dat"); bpiDef.Add("remind.dat"); 
                    bpiDef.Add("quicktxt.dat");bpiDef.Add("cert.dat"); bpiDef.Add("inspectg.dat"); 
                    bpiDef.Add("project.dat");bpiDef.Add("approval.dat"); bpiDef.Add("link.dat"); 
                    bpiDef.Add("invitem.dat");bpiDef.Add("rchdr.dat"); bpiDef.Add("rcitem.dat");
                    bpiDef.Add("property.dat"); bpiDef.Add("comment.dat"); bpiDef.Add("remtype.dat");
                    bpiDef.Add("inspectr.dat");bpiDef.Add("swo.dat"); bpiDef.Add("chcklst.dat"); bpiDef.Add("bldg.dat"); 
                    bpiDef.Add("bldgunit.dat");bpiDef.Add("insptype.dat"); bpiDef.Add("redtag.dat"); 

                    return bpiDef;

                // ID 4 returns 6 names. Only their first letter differs in casing from the
                // lowercase entries.
                case 4:
                    var biDef = new List<String>();
                    biDef.Add("Spheader.dat");
                    biDef.Add("Spbill.dat");
                    biDef.Add("Spparcel.dat");
                    biDef.Add("Sprecpt.dat");
                    biDef.Add("spparam.dat");
                    biDef.Add("spunit.dat");
                    return biDef;

                // ID 5 returns 26 names. Most share one prefix, and the last four use other
                // prefixes.
                case 5:
                    var lisDef = new List<String>();
                    lisDef.Add("Dladdr.dat");
                    lisDef.Add("Dladjust.dat");
                    lisDef.Add("Dlaltadd.dat");
                    lisDef.Add("Dlaudit.dat");
                    lisDef.Add("Dlclass.dat");
                    lisDef.Add("Dlcntrl.dat");
                    lisDef.Add("Dlforf.dat");
                    lisDef.Add("Dlgl.dat");
                    lisDef.Add("Dllegal.dat");
                    lisDef.Add("Dlmsgs.dat");
                    lisDef.Add("Dlnames.dat");
                    lisDef.Add("Dlntunit.dat");
                    lisDef.Add("Dlparam.dat");
                    lisDef.Add("Dlparcel.dat");
                    lisDef.Add("Dlpurch.dat");
                    lisDef.Add("Dlrecpt.dat");
                    lisDef.Add("Dlsale.dat");
                    lisDef.Add("Dlschool.dat");
                    lisDef.Add("Dlsplist.dat");
                    lisDef.Add("Dlunit.dat");
                    lisDef.Add("Dluserd.dat");
                    lisDef.Add("Dlyrunit.dat");
                    // This master file name also appears, cased differently, in the lists for IDs
                    // 1, 2 and 12.
                    lisDef.Add("Eqmast.dat");
                    lisDef.Add("Eqnmchg.dat");
                    lisDef.Add("Pa123fee.dat");
                    lisDef.Add("Pa123inf.dat");
                    return lisDef;
                // ID 6 returns 23 names. All are lowercase and share one two-letter prefix.
                case 6:
                    var mrcDef = new List<String>();
                    mrcDef.Add("mrparam.dat");
                    mrcDef.Add("mrnet.dat");
                    mrcDef.Add("mrterms.dat");
                    mrcDef.Add("mrintpen.dat");
                    mrcDef.Add("mrserv.dat");
                    mrcDef.Add("mritemc.dat");
                    mrcDef.Add("mritems.dat");
                    mrcDef.Add("mrrechdr.dat");
                    mrcDef.Add("mrrecdet.dat");
                    mrcDef.Add("mrrecdt2.dat");
                    mrcDef.Add("mrinvhdr.dat");
                    mrcDef.Add("mrinvdet.dat");
                    mrcDef.Add("mraudit.dat");
                    mrcDef.Add("mrcsttyp.dat");
                    mrcDef.Add("mrdunn.dat");
                    mrcDef.Add("mrcust.dat");
                    mrcDef.Add("mrdist.dat");
                    mrcDef.Add("mrcommnt.dat");
                    mrcDef.Add("mrlegal.dat");
                    mrcDef.Add("mrrinvhd.dat");
                    mrcDef.Add("mrrinvde.dat");
                    mrcDef.Add("mrglinfo.dat");
                    mrcDef.Add("mrcrddet.dat");

                    return mrcDef;
                // ID 7 returns 6 names with a common prefix.
                case 7:
                    var diDef = new List<String>();
                    diDef.Add("dgmast.dat");
                    diDef.Add("dgnet.dat");
                    diDef.Add("dgparam.dat");
                    diDef.Add("dgtype.dat");
                    diDef.Add("dgunit.dat");
                    diDef.Add("dgvet.dat");
                    return diDef;
                // ID 8 returns the shortest list, with 4 names.
                case 8:
                    var wrDef = new List<String>();
                    wrDef.Add("Account.dat");
                    wrDef.Add("BillType.dat");
                    wrDef.Add("History.dat");
                    wrDef.Add("billitem.dat");
                    return wrDef;
                // The switch has no labels for 9 or 10, so those IDs reach the default branch and
                // return null, just like an unknown ID.
                case 11:
                    var hpptaxDef = new List<String>();
                    hpptaxDef.Add("haparcel.dat");
                    hpptaxDef.Add("haparam.dat");
                    hpptaxDef.Add("haauditr.dat");
                    hpptaxDef.Add("haaudits.dat");
                    hpptaxDef.Add("hadenial.dat");
                    hpptaxDef.Add("harecpt.dat");
                    hpptaxDef.Add("haunit.dat");
                    hpptaxDef.Add("halegal.dat");
                    hpptaxDef.Add("hamort.dat");
                    hpptaxDef.Add("haschool.dat");
                    hpptaxDef.Add("haunityr.dat");

                    return hpptaxDef;
                // ID 12 returns 11 names. Each one also appears in the ID 5 list, but here the
                // stems are uppercase and the extension is lowercase, so the two lists contain
                // different strings for the same names.
                case 12:
                    var pslDef = new List<String>();
                    pslDef.Add("EQMAST.dat");
                    pslDef.Add("DLPARAM.dat");
                    pslDef.Add("DLADJUST.dat");
                    pslDef.Add("DLRECPT.dat");
                    pslDef.Add("DLNAMES.dat");
                    pslDef.Add("DLSCHOOL.dat");
                    pslDef.Add("DLCLASS.dat");
                    pslDef.Add("DLYRUNIT.dat");
                    pslDef.Add("DLSPLIST.dat");
                    pslDef.Add("DLUNIT.dat");
                    pslDef.Add("DLLEGAL.dat");
                    return pslDef;

                // Null rather than an empty list is returned for an unmatched ID. A caller that
                // loops over the result or reads its Count without checking for null first will
                // throw a NullReferenceException.
                default:
                    return null;

            }
        }
    }
}
