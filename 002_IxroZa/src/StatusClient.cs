/*
 * Gives callers a per-unit link to a local HTTP status service, used to read the status and
 * completion state of an app on that unit. CreateUnitConnection must run first for a unit; until
 * then, and after any failed call, the other methods return empty or false. The dictionaries are
 * keyed by unit ID and carry connection state between calls. IsDone also remembers which unit/app
 * pairs have already reported completion, so that completion is reported only once.
 */
using System.Collections.Generic;
using System.ServiceProcess;
using System.ServiceModel;

namespace IxroZa
{
    class StatusClient
    {
        /// <summary>
        /// One channel per unit ID, set only by CreateUnitConnection.
        /// </summary>
        private Dictionary<int, IFTPStatus> httpProxy;
        /// <summary>
        /// Per-unit connection flag, read by every query; a failed remote call sets it false until
        /// the unit is connected again.
        /// </summary>
        private Dictionary<int, bool> created;
        private Dictionary<int, bool> connected;
        /// <summary>
        /// Records unit/app pairs that have already reported done; entries are only added, always
        /// with the value true.
        /// </summary>
        private Dictionary<UnitAndApp, bool> wasDone;

        public StatusClient()
        {
            httpProxy = new Dictionary<int, IFTPStatus>();
            created = new Dictionary<int, bool>();
            connected = new Dictionary<int, bool>();
            wasDone = new Dictionary<UnitAndApp, bool>();
        }

        public bool CreateUnitConnection(int unitID)
        {
            if (!created.ContainsKey(unitID))
                created[unitID] = false;

            // Set before the attempt so that only an exception can turn it false.
            connected[unitID] = true;

            int basePort = 8077;
            int myBase = basePort - 1 - unitID;

            try
            {
                ChannelFactory<IFTPStatus> myChannelFactory = new ChannelFactory<IFTPStatus>(
                    new BasicHttpBinding(),
                    new EndpointAddress(string.Format("http://localhost:{0}/FTPStatus", myBase)));

                httpProxy[unitID] = myChannelFactory.CreateChannel();
            }
            catch
            {
                connected[unitID] = false;
            }

            created[unitID] = true;

            return connected[unitID];
        }

        public bool IsConnected(int unitID)
        {
            if (!connected.ContainsKey(unitID))
                return false;

            return connected[unitID];
        }

        public string GetFTPStatus(int unitID, int appID)
        {
            // Adds a false entry so that an unknown unit returns the same result as a disconnected
            // one.
            if (!connected.ContainsKey(unitID))
                connected[unitID] = false;

            if (!connected[unitID])
                return "";

            try
            {
                if (httpProxy[unitID] != null)
                {
                    return httpProxy[unitID].GetStatus(appID);
                }
            }
            catch
            {
                // Any failed call marks the whole unit disconnected, so later calls for any app on
                // it return "" without trying the service.
                connected[unitID] = false;
            }

            return "";
        }

        /// <summary>
        /// Returns true only the first time the service reports done for a unit/app pair. For
        /// example, if the service answers true, true, the results are true, then false.
        /// </summary>
        public bool IsDone(int unitID, int appID)
        {
            if (!connected.ContainsKey(unitID))
                connected[unitID] = false;

            if (!connected[unitID])
                return false;

            try
            {
                if (httpProxy[unitID] != null)
                {
                    bool serviceIsDone = httpProxy[unitID].IsDone(appID);

                    UnitAndApp key = new UnitAndApp();
                    key.unitID = unitID;
                    key.appID = appID;

                    // Once a pair is recorded, any later true from the service is turned into
                    // false.
                    if (wasDone.ContainsKey(key))
                    {
                        if (wasDone[key])
                            serviceIsDone = false;
                    }
                    else if (serviceIsDone)
                    {
                        wasDone.Add(key, true);
                    }

                    return serviceIsDone;
                }
            }
            catch
            {
                connected[unitID] = false;
            }

            return false;
        }
    }
}
