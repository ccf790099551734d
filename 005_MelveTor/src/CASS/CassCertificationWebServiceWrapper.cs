using System;
using MelveTor.com.calledor.cass;
using MelveTor.Settings;
using MelveTor.UpdateLog;

namespace MelveTor.CASS
{
    /// <summary>
    /// When offline or the proxy could not be created, calls return null or do nothing, so callers
    /// must treat null as not certified.
    /// </summary>
    public class CassCertificationWebServiceWrapper
    {
        private MelveTor.com.calledor.cass.CASS_Service cassWebService;

        private bool _HasValidInternetConnection = false;
        public bool HasValidInternetConnection
        {
            get { return _HasValidInternetConnection; }
        }

        public CassCertificationWebServiceWrapper(AdministrationSettings adminSettings)
        {
            //first check to make sure the computer is connected to the internet
            if(InternetCS.IsConnectedToInternet())
            {
                // Set before the proxy is created, so it can be true while cassWebService is null;
                // the methods therefore check both.
                _HasValidInternetConnection = true;
                try
                {
                    //Initialize the CASS Web Service (we may fail to get these objects here)
                    cassWebService = new com.calledor.cass.CASS_Service();
                    // 60 * 4 * 1000 = 240000 milliseconds.
                    cassWebService.Timeout = 60 * 4 * 1000; //Four minutes (may be useless depending on server configuration)
                    if (adminSettings != null && adminSettings.BypassProxyWebService)
                        cassWebService.Proxy = null;
                    // ServicePointManager settings are process-wide, so this affects every HTTP
                    // request in the application and each new wrapper overwrites it.
                    if (adminSettings != null && adminSettings.DisableExpect100ContinueWebService)
                        System.Net.ServicePointManager.Expect100Continue = false;
                    else
                        System.Net.ServicePointManager.Expect100Continue = true;
                }
                catch(Exception)
                {
                    //Ignore
                }
            }
        }
        public CASSCertificationByRow CertifyCassInformation(CASSCertificationByRow cassDataRow)
        {

            //First step is to check the internet connection
            if (!this.HasValidInternetConnection || cassWebService == null)
                return null; //No internet connection is established for this session
            
            // Any failure, including a timeout, is swallowed and reported only as null.
            try
            {
                //now certify the address
                return cassWebService.CertifyRow(cassDataRow);
            }
            catch (Exception)
            {
                //Ignore
            }

            return null;
        }
        public CASSCertificationByDataTable CertifyCassInformation(CASSCertificationByDataTable cassDataTableWrapper)
        {

            //First step is to check the internet connection
            if (!this.HasValidInternetConnection || cassWebService == null)
                return null; //No internet connection is established for this session

            try
            {
                //now certify the address
                return cassWebService.CertifyDataTable(cassDataTableWrapper);

            }
            catch (Exception)
            {
                //Ignore
            }
            return null;
        }

        public void CertifyCassDataTableInformationAsync(CertifyDataTableCompletedEventHandler callBack, CASSCertificationByDataTable cassDataTableWrapper)
        {

            //First step is to check the internet connection
            if (!this.HasValidInternetConnection || cassWebService == null)
                return;

            //now certify the address
            cassWebService.CertifyDataTableCompleted -= callBack;
            // Removing first keeps repeated calls with the same handler from firing it more than
            // once.
            cassWebService.CertifyDataTableCompleted += callBack;
            // When offline the method returns without starting a call, so callBack is never
            // raised.
            cassWebService.CertifyDataTableAsync(cassDataTableWrapper);
        }


    }
}
