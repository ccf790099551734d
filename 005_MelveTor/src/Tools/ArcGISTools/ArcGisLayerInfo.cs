/*
 * Deserialization targets for an ArcGIS layer description: its fields, plus an SRID the loader
 * sets afterwards from the extent.
 */
namespace MelveTor.Tools.ArcGISTools
{
    using System;

    public class ArcGisLayerInfo
    {
        protected int _srid;
        public int Srid { get { return _srid; } set { _srid = value; } }
        public ArcGisFieldInfo[] Fields { get; set; }
    }

    public class ArcGisFieldInfo
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Alias { get; set; }
        public int Length { get; set; }

        public System.Type GetDotNetDataType()
        {
            // Matching ignores case. String and OID map to string, integer to int and double to
            // double; any other Esri type, for example esriFieldTypeDate, falls back to string.
            if (this.Type.EqualsIgnoreCase("esriFieldTypeString") || this.Type.EqualsIgnoreCase("esriFieldTypeOID"))
            {
                return typeof(string);
            }
            if (this.Type.EqualsIgnoreCase("esriFieldTypeInteger"))
            {
                return typeof(int);
            }
            if (this.Type.EqualsIgnoreCase("esriFieldTypeDouble"))
            {
                return typeof(double);
            }
            return typeof(string);
        }
    }
}
