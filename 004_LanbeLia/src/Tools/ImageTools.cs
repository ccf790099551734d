/*
 * Picks the logo bitmap to show for an application by mapping each ApplicationType value to an
 * image property on the Resource class. A single switch overwrites a default logo, so any type
 * without its own case gets the default. Some types share one image, so changing that resource
 * changes the logo for each of them.
 */
using MelveTor;
using System.Drawing;

namespace LanbeLia.Tools
{
    public static class ImageTools
    {
        /// <summary>
        /// The result is never null as long as the Resource properties return images. The caller
        /// only supplies the enum value and no other state is read or changed.
        /// </summary>
        public static Bitmap GetAppLogo(ApplicationType appType)
        {
            // The default is assigned before the switch, so the switch needs no default branch. A
            // value with no case, or a number cast to ApplicationType that matches no member,
            // falls through and returns this small default logo.
            Bitmap bmpApp = Resource.BRALANOR_Logo_small;
            // Each case makes one assignment and then breaks, so only the matching case decides
            // the image. Adding a new ApplicationType member needs a new case here, or it silently
            // shows the default logo.
            switch (appType)
            {
                case ApplicationType.Act_Pay:
                    bmpApp = Resource.APLogo;
                    break;
                case ApplicationType.App_Logging:
                    bmpApp = Resource.ALLogo;
                    break;
                case ApplicationType.ASG:
                    bmpApp = Resource.ASGLogo;
                    break;
                case ApplicationType.BusinessDevelopment:
                    bmpApp = Resource.BDLogo;
                    break;
                case ApplicationType.Builder_Licensing:
                    bmpApp = Resource.BLLogo;
                    break;
                case ApplicationType.Complaint_Receipt:
                    bmpApp = Resource.CRLogo;
                    break;
                case ApplicationType.Conduct_Mng:
                    bmpApp = Resource.CMLogo;
                    break;
                case ApplicationType.Cont_Recovery:
                    bmpApp = Resource.CRALogo;
                    break;
                case ApplicationType.Disability_Parking_Placard:
                    bmpApp = Resource.DPPLogo;
                    break;
                case ApplicationType.Disaster_PII:
                    bmpApp = Resource.DLQLogo;
                    break;
                case ApplicationType.DocumentArchival:
                    bmpApp = Resource.DALogo;
                    break;
                case ApplicationType.Document_Logging:
                    bmpApp = Resource.DLLogo;
                    break;
                case ApplicationType.FederalInjunction:
                    bmpApp = Resource.FILogo;
                    break;
                case ApplicationType.Fin_Acct:
                    bmpApp = Resource.FALogo;
                    break;
                case ApplicationType.FleetManagement:
                    bmpApp = Resource.FMLogo;
                    break;
                case ApplicationType.Gifts_Lip_Disc_Ass:
                    bmpApp = Resource.GLLogo;
                    break;
                // HR_Dashboard and HRIS both map to HRLogo, so the two applications show the same
                // image.
                case ApplicationType.HR_Dashboard:
                    bmpApp = Resource.HRLogo;
                    break;
                case ApplicationType.HRIS:
                    bmpApp = Resource.HRLogo;
                    break;
                // IDPSOnlineMaintenance reuses FILogo, the same image as FederalInjunction.
                case ApplicationType.IDPSOnlineMaintenance:
                    bmpApp = Resource.FILogo;
                    break;
                case ApplicationType.Inmate_Merchandise:
                    bmpApp = Resource.IMLogo;
                    break;
                case ApplicationType.Manufactured_Rec:
                    bmpApp = Resource.MRLogo;
                    break;
                case ApplicationType.Pre_Application:
                    bmpApp = Resource.PREALogo;
                    break;
                case ApplicationType.Proc_Reg:
                    bmpApp = Resource.PRLogo;
                    break;
                case ApplicationType.Prop_Owner:
                    bmpApp = Resource.POLogo;
                    break;
                case ApplicationType.Subcont_App:
                    bmpApp = Resource.SALogo;
                    break;
                case ApplicationType.Tax_Exemption:
                    bmpApp = Resource.TaxLogo;
                    break;
                case ApplicationType.Training_System:
                    bmpApp = Resource.TSLogo;
                    break;
                case ApplicationType.Unclaimed_Bond:
                    bmpApp = Resource.UBLogo;
                    break;
                case ApplicationType.WorkerOrientation:
                    bmpApp = Resource.WOLogo;
                    break;
            }
            // The caller gets whatever bitmap the chosen Resource property returns.
            return bmpApp;
        }
    }
}
