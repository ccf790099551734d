/*
 * Abstract tree used to choose a license: a state lists its counties, a county lists its units,
 * and each county or unit exposes the LicenseInformation it stands for.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public abstract class StateObject
    {
        public abstract string Name { get; }

        public abstract List<CountyObject> CountyList { get; }
    }

    public abstract class CountyObject
    {
        public abstract string Name { get; }

        public abstract LicenseInformation License { get; }

        public abstract List<UnitObject> UnitList { get; }
    }

    public abstract class UnitObject
    {
        public abstract string Name { get; }

        public abstract UnitType UnitType { get; }

        public abstract LicenseInformation License { get; }
    }
}
