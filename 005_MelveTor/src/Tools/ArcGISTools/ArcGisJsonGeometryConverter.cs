/*
 * Turns the geometry object of an Esri JSON feature, already deserialized into a dictionary, into
 * a SqlGeometry using the SRID given at construction. EsriJsonToGeometry picks the conversion by
 * key: "rings" becomes a polygon via WKT text, and "x" with "y" becomes a point. On success the
 * result is in CurrentGeometry and true is returned; otherwise LastError holds a message and false
 * is returned. Each call first sets CurrentGeometry to null and clears LastError, so both reflect
 * only the latest call.
 */
namespace MelveTor.Tools.ArcGISTools
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlTypes;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Microsoft.SqlServer.Types;

    public class ArcGisJsonGeometryConverter
    {
        #region Properties

        public string LastError
        {
            get;
            private set;
        }

        public SqlGeometry CurrentGeometry
        {
            get;
            private set;
        }

        public int Srid
        {
            get;
            private set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a converter for the given spatial reference id
        /// </summary>
        public ArcGisJsonGeometryConverter(int srid)
        {
            this.CurrentGeometry = SqlGeometry.Null;
            this.Srid = srid;
        }

        #endregion

        #region Public methods

        public bool EsriJsonToGeometry(IDictionary<string, object> geometries)
        {
            this.CurrentGeometry = null;
            this.LastError = string.Empty;

            if (geometries.Count == 0)
            {
                this.LastError = "The 'geometries' object has no data";
                return false;
            }

            // "rings" is tested before x/y, so a dictionary holding both is read as a polygon; any
            // other Esri shape falls through to the error.
            if (geometries.Keys.Contains("rings"))
            {
                // A value that is not an object array becomes null here. The foreach over it then
                // throws inside the try and is reported through LastError.
                return this.EsriJsonRingsToGeometry(geometries["rings"] as Object[]);
            }
            else if ((geometries.Count >= 2) && geometries.Keys.Contains("x") && geometries.Keys.Contains("y"))
            {
                return this.XYCoordinatesToGeometry(geometries["x"], geometries["y"]);
            }

            this.LastError = "Esri type not supported. Write your new type here";
            return false;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Each inner array is one ring of [x, y] pairs. Example: [[[0,0],[0,1],[1,1],[0,0]]]
        /// becomes "POLYGON( (0 0, 0 1, 1 1, 0 0) )".
        /// </summary>
        private bool EsriJsonRingsToGeometry(Object[] rings)
        {
            // only polygons supported
            var wkt = new StringBuilder();
            int wktRingCount = 0;

            try
            {
                wkt.Append("POLYGON( ");
                foreach (var ring in rings)
                {
                    var ringCoords = ring as Object[];
                    if (ringCoords == null)
                    {
                        this.LastError = "The 'rings' have no rings in the array";
                        return false;
                    }

                    if (wktRingCount > 0)
                    {
                        wkt.Append(", ");
                    }

                    // add each ring to the WKT buffer output
                    wkt.Append("(");

                    int wktPointCount = 0;
                    foreach (var point in ringCoords)
                    {
                        var coordinates = point as Object[];
                        // A point that is not a two-element array, such as one carrying a z value,
                        // ends the current ring there; its later points are dropped.
                        if ((coordinates == null) || (coordinates.Count() != 2))
                        {
                            break;
                        }

                        if (wktPointCount > 0)
                        {
                            wkt.Append(", ");
                        }

                        // Coordinates are written with the invariant culture so WKT always uses a
                        // decimal point.
                        wkt.AppendFormat("{0} ", Convert.ToString(coordinates[0], CultureInfo.InvariantCulture));
                        wkt.Append(Convert.ToString(coordinates[1], CultureInfo.InvariantCulture));

                        ++wktPointCount;
                    }

                    wkt.Append(")");

                    ++wktRingCount;
                }               

                wkt.Append(" )");
            }
            catch (Exception ex)
            {
                this.LastError = string.Format("Error parsing ESRI Geometry Rings. Exception Info: {0}", ex.Message);
                return false;
            }

            // build the geometry from the WKT string
            var geometry = SqlGeometry.Null;

            try
            {
                // Parsing uses this.Srid. Malformed WKT, such as a ring that is not closed or has
                // fewer than four points, throws here and is reported.
                geometry = SqlGeometry.STGeomFromText(new SqlChars(wkt.ToString().ToArray()), this.Srid);
            }
            catch (Exception ex)
            {
                this.LastError = string.Format("Error in STGeomFromText. Exception Info: {0}", ex.Message);
                return false;
            }

            wkt = null;
            if (geometry == SqlGeometry.Null)
            {
                this.LastError = "Unable to parse polygon geometry WKT";
                return false;
            }
            else if (!geometry.STIsValid())
            {
                // MakeValid repairs problems such as self-intersections and may return a different
                // type, for example a MultiPolygon, so validity is checked again below.
                geometry = geometry.MakeValid();
            }

            if (!geometry.STIsValid())
            {
                this.LastError = string.Format("Invalid geometry: {0}", geometry.STAsText());
                return false;
            }
            
            this.CurrentGeometry = geometry;
            return true;
        }

        private bool XYCoordinatesToGeometry(Object x, Object y)
        {
            // build the target point
            var geometry = SqlGeometry.Null;

            try
            {
                // Conversion or construction errors are caught and reported through LastError.
                // Unlike polygons, points are not checked for validity.
                geometry = SqlGeometry.Point(x.ToType<double>(), y.ToType<double>(), this.Srid);
            }
            catch (Exception ex)
            {
                this.LastError = string.Format("Error in STGeomFromText. Exception Info: {0}", ex.Message);
                return false;
            }

            if (geometry == SqlGeometry.Null)
            {
                this.LastError = "Unable to parse x, y point";
                return false;
            }

            this.CurrentGeometry = geometry;
            return true;
        }
        #endregion
    }
}
