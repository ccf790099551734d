/*
 * Deserialization targets for the extent block of an ArcGIS service description. The layer loader
 * reads spatialReference.wkid, falling back to latestWkid, to get the SRID; both are kept as
 * strings and parsed later.
 */
namespace MelveTor.Tools.ArcGISTools
{
    using System.Xml.Serialization;

    public class ArcGisSpatialReference
    {
        public string wkid { get; set; }
        public string latestWkid { get; set; }
    }

    public class ArcGisExtent
    {
        public string xmin { get; set; }
        public string ymin { get; set; }
        public string xmax { get; set; }
        public string ymax { get; set; }        

        [XmlElement(ElementName = "spatialReference")]
        public ArcGisSpatialReference spatialReference { get; set; }
    }

    public class ArcGisExtentInfo
    {
        [XmlElement(ElementName = "extent")]
        public ArcGisExtent extent { get; set; }
    }
}
