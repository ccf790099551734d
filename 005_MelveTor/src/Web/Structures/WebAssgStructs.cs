using System;
using System.Web;

namespace MelveTor.Web.Structures
{
    /// <summary>
    /// This namespace is used exclusively for ASSGBldgs operations 
    /// </summary>
    public static class WebAssgStructs
    {
        /// <summary>
        /// Holds which agricultural building fields are filled and what label each shows; every
        /// "Used" flag starts false except length, width and height, which start true.
        /// </summary>
        public class AgriculturalBuildingInformation
        {
            /// <summary>
            /// If true the area is populate with data, otherwise area is the default to zero
            /// </summary>
            public bool AreaUsed { get; set; }

            /// <summary>
            /// Meaningful only when AreaUsed is true; SetArea sets both together.
            /// </summary>
            public int Area { get; set; }

            /// <summary>
            /// If true the perimeter is populate with data, otherwise perimeter is the default to zero
            /// </summary>
            public bool PerimeterUsed { get; set; }

            /// <summary>
            /// Meaningful only when PerimeterUsed is true; SetPerimeter sets both together.
            /// </summary>
            public int Perimeter { get; set; }

            public string PerimeterLabel { get; set; }

            /// <summary>
            /// If true the Class is populate with data, otherwise Class is the default to empty string
            /// </summary>
            public bool ClassUsed { get; set; }

            public string Class { get; set; }

            public string ClassLabel { get; set; }

            /// <summary>
            /// If true the Quality is populate with data, otherwise Quality is the default to empty string
            /// </summary>
            public bool QualityUsed { get; set; }

            public string Quality { get; set; }

            public string QualityLabel { get; set; }

            /// <summary>
            /// If true the Heat is populate with data, otherwise Heat is the default to empty string
            /// </summary>
            public bool HeatUsed { get; set; }
            public string Heat { get; set; }
            public string HeatLabel { get; set; }

            /// <summary>
            /// No doc comment above this one, but it follows the same rule: SetWalls is the only
            /// shown member that turns it on.
            /// </summary>
            public bool WallsUsed { get; set; }
            public string Walls { get; set; }
            public string WallsLabel { get; set; }
            public string LengthLabel { get; set; }
            public bool LengthUsed { get; set; }
            public string WidthLabel { get; set; }
            /// <summary>
            /// Starts false; it lives apart from WidthUsed, so a width can be shown without being
            /// treated as a yes/no value.
            /// </summary>
            public bool WidthAsBoolean { get; set; }
            public bool WidthUsed { get; set; }
            public string HeightLabel { get; set; }
            /// <summary>
            /// Starts false and is separate from HeightUsed, which starts true.
            /// </summary>
            public bool HeightAsBoolean { get; set; }
            public bool HeightUsed { get; set; }

            /// <summary>
            /// Starts false and is not part of the NoneUsed check.
            /// </summary>
            public bool ShowAdjustmentsToBase { get; set; }

            /// <summary>
            /// This Id is set on construction and used in subsequent calls 
            /// it is not a wire transported Id.  This is used by the pre v8 Assessment interface calls only
            /// Version 8 and Up should be using the RB::Properties (the properties list) class to hold these items
            /// </summary>
            public long BuildingId { get; set; }

            /// <summary>
            /// Uses -1 as the building id when none is given.
            /// </summary>
            public AgriculturalBuildingInformation() : this(-1L)
            {
                // no code
            }

            public AgriculturalBuildingInformation( long buildingId )
            {
                BuildingId = buildingId;

                // These six flags start false so NoneUsed reports true until a Set method runs.
                HeatUsed = false;
                WallsUsed = false;
                QualityUsed = false;
                PerimeterUsed = false;
                ClassUsed = false;
                AreaUsed = false;
                ShowAdjustmentsToBase = false;

                // Default labels; a caller may overwrite them before display.
                HeatLabel = "Heat";
                QualityLabel = "Quality";
                ClassLabel = "Class";
                WallsLabel = "Walls";
                PerimeterLabel = "Perimeter";
                WidthLabel = "Width";
                HeightLabel = "Height";
                LengthLabel = "Length";

                // Text fields start empty rather than null, which matches the summaries on their
                // Used flags.
                Heat = string.Empty;
                Quality = string.Empty;
                Class = string.Empty;
                Walls = string.Empty;

                // Height, width and length start shown but not as booleans, and NoneUsed ignores
                // them.
                HeightAsBoolean = false;
                HeightUsed = true;

                WidthUsed = true;
                WidthAsBoolean = false;

                LengthUsed = true;
            }

            /// <summary>
            /// Each Set method stores the value and raises its flag in one step, so the pair stays
            /// in step; setting the property directly leaves the flag unchanged.
            /// </summary>
            public void SetArea( int area )
            {
                Area = area;
                AreaUsed = true;
            }

            public void SetPerimeter( int perimeter )
            {
                Perimeter = perimeter;
                PerimeterUsed = true;
            }

            public void SetClass( string bldgClass )
            {
                Class = bldgClass;
                ClassUsed = true;
            }

            public void SetQuality( string quality )
            {
                Quality = quality;
                QualityUsed = true;
            }

            public void SetHeat( string heat )
            {
                Heat = heat;
                HeatUsed = true;
            }

            public void SetWalls( string walls )
            {
                Walls = walls;
                WallsUsed = true;
            }

            /// <summary>
            /// True only when none of area, perimeter, class, quality, heat and walls has been set;
            /// dimensions and ShowAdjustmentsToBase do not count.
            /// </summary>
            public bool NoneUsed()
            {
                return ( !AreaUsed && !PerimeterUsed && !ClassUsed && !QualityUsed && !HeatUsed && !WallsUsed );
            }
        }
    }
}
