/*
 * Holds map view and labelling preferences as a serializable, change-notifying settings object
 * marked for deep copy. Every property follows one pattern: the setter returns early when the new
 * value equals the stored one; otherwise it stores the value and raises PropertyChanged through
 * OnPropertyChanged, passing the property's name. Listeners such as data bindings therefore hear
 * only real changes. The name strings must match the property names exactly, so renaming a
 * property means updating its string too.
 */
using System;
using System.ComponentModel;
using MelveTor.Tools;
using System.Drawing;

namespace MelveTor.Settings
{
    [Serializable]
    [DeepCopySettingsObject]
    public class GISSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults to true; every other bool here starts false.
        /// </summary>
        private bool _ShowPushPinsFromBlockAndMarked = true;

        /// <summary>
        /// Both view coordinates start at 0 until a position is saved.
        /// </summary>
        private int _LastViewedX;
        private int _LastViewedY;
        /// <summary>
        /// Both extent strings start null rather than empty, so readers should allow for null;
        /// LastUsedLayerPath below starts empty instead.
        /// </summary>
        private string _GISMapForLastCurrentExtent;
        private string _LastViewedCurrentExtent;
        /// <summary>
        /// Starts at index 5; the setter does no range check, so any int is stored.
        /// </summary>
        private int _MapUnitIndex = 5;
        /// <summary>
        /// All four extent coordinates start at -1 and are plain doubles, with no check that
        /// upper-left and lower-right are in any order.
        /// </summary>
        private Double _Extent_UpperLeft_X = -1;
        private Double _Extent_UpperLeft_Y = -1;
        private Double _Extent_LowerRight_X = -1;
        private Double _Extent_LowerRight_Y = -1;
        private string _LastUsedLayerPath = string.Empty;

        private bool _UseCountyCode = false;
        private GisCountyCodeOption _CountyCodeOption;

        /// <summary>
        /// Starts at 1 and is stored as a plain int with no range check.
        /// </summary>
        private int _ToolTipType = 1;

        /// <summary>
        /// Colors are kept as ARGB ints from Color.ToArgb, so they serialize as plain numbers;
        /// Color.FromArgb turns them back into colors. The font defaults to red at size 10.
        /// </summary>
        private int _AdHocLabel_FontColor = Color.Red.ToArgb();
        private double _AdHocLabel_FontSize = 10;

        private int _AdHocLabel_Style;
        /// <summary>
        /// The halo starts off, with no pen, a white color and size 0.
        /// </summary>
        private bool _AdHocLabel_HaloPen = false;
        private int _AdHocLabel_HaloColor = Color.White.ToArgb();
        private double _AdHocLabel_HaloSize = 0;

        #region Public Properties

        public bool ShowPushPinsFromBlockAndMarked
        {
            get
            {
                return _ShowPushPinsFromBlockAndMarked;
            }
            set
            {
                // The equality check stops redundant events and keeps a handler that writes the
                // same value back from looping.
                if (_ShowPushPinsFromBlockAndMarked == value)
                    return;
                _ShowPushPinsFromBlockAndMarked = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ShowPushPinsFromBlockAndMarked"));
            }
        }

        public int LastViewedX
        {
            get
            {
                return _LastViewedX;
            }
            set
            {
                if (_LastViewedX == value)
                    return;
                _LastViewedX = value;
                OnPropertyChanged(new PropertyChangedEventArgs("LastViewedX"));
            }
        }

        public int LastViewedY
        {
            get
            {
                return _LastViewedY;
            }
            set
            {
                if (_LastViewedY == value)
                    return;
                _LastViewedY = value;
                OnPropertyChanged(new PropertyChangedEventArgs("LastViewedY"));
            }
        }

        public string GISMapForLastCurrentExtent
        {
            get
            {
                return _GISMapForLastCurrentExtent;
            }
            set
            {
                // String == compares contents, so assigning an equal but separate string raises no
                // event, while going from null to empty counts as a change.
                if (_GISMapForLastCurrentExtent == value)
                    return;
                _GISMapForLastCurrentExtent = value;
                OnPropertyChanged(new PropertyChangedEventArgs("GISMapForLastCurrentExtent"));
            }
        }

        public string LastViewedCurrentExtent
        {
            get
            {
                return _LastViewedCurrentExtent;
            }
            set
            {
                if (_LastViewedCurrentExtent == value)
                    return;
                _LastViewedCurrentExtent = value;
                OnPropertyChanged(new PropertyChangedEventArgs("LastViewedCurrentExtent"));
            }
        }

        public int MapUnitIndex
        {
            get
            {
                return _MapUnitIndex;
            }
            set
            {
                if (_MapUnitIndex == value)
                    return;
                _MapUnitIndex = value;
                OnPropertyChanged(new PropertyChangedEventArgs("MapUnitIndex"));
            }
        }

        public Double Extent_UpperLeft_X
        {
            get
            {
                return _Extent_UpperLeft_X;
            }
            set
            {
                // Doubles compare exactly, and NaN never equals itself, so assigning NaN raises
                // the event on every assignment.
                if (_Extent_UpperLeft_X == value)
                    return;
                _Extent_UpperLeft_X = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Extent_UpperLeft_X"));
            }
        }

        public Double Extent_UpperLeft_Y
        {
            get
            {
                return _Extent_UpperLeft_Y;
            }
            set
            {
                if (_Extent_UpperLeft_Y == value)
                    return;
                _Extent_UpperLeft_Y = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Extent_UpperLeft_Y"));
            }
        }

        public Double Extent_LowerRight_X
        {
            get
            {
                return _Extent_LowerRight_X;
            }
            set
            {
                if (_Extent_LowerRight_X == value)
                    return;
                _Extent_LowerRight_X = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Extent_LowerRight_X"));
            }
        }

        public Double Extent_LowerRight_Y
        {
            get
            {
                return _Extent_LowerRight_Y;
            }
            set
            {
                if (_Extent_LowerRight_Y == value)
                    return;
                _Extent_LowerRight_Y = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Extent_LowerRight_Y"));
            }
        }

        public string LastUsedLayerPath
        {
            get
            {
                return _LastUsedLayerPath;
            }
            set
            {
                if (_LastUsedLayerPath == value)
                    return;
                _LastUsedLayerPath = value;
                OnPropertyChanged(new PropertyChangedEventArgs("LastUsedLayerPath"));
            }
        }

        public bool UseCountyCode
        {
            get
            {
                return _UseCountyCode;
            }
            set
            {
                if (_UseCountyCode == value)
                    return;
                _UseCountyCode = value;
                OnPropertyChanged(new PropertyChangedEventArgs("UseCountyCode"));
            }
        }

        public GisCountyCodeOption CountyCodeOption
        {
            get
            {
                return _CountyCodeOption;
            }
            set
            {
                // The enum is compared by its underlying value.
                if (_CountyCodeOption == value)
                    return;
                _CountyCodeOption = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CountyCodeOption"));
            }
        }

        public int ToolTipType
        {
            get
            {
                return _ToolTipType;
            }
            set
            {
                if (_ToolTipType == value)
                    return;
                _ToolTipType = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ToolTipType"));
            }
        }

        public int AdHocLabel_FontColor
        {
            get
            {
                return _AdHocLabel_FontColor;
            }
            set
            {
                if (_AdHocLabel_FontColor == value)
                    return;
                _AdHocLabel_FontColor = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AdHocLabel_FontColor"));
            }
        }

        public double AdHocLabel_FontSize
        {
            get
            {
                return _AdHocLabel_FontSize;
            }
            set
            {
                if (_AdHocLabel_FontSize == value)
                    return;
                _AdHocLabel_FontSize = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AdHocLabel_FontSize"));
            }
        }

        public int AdHocLabel_Style
        {
            get
            {
                return _AdHocLabel_Style;
            }
            set
            {
                if (_AdHocLabel_Style == value)
                    return;
                _AdHocLabel_Style = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AdHocLabel_Style"));
            }
        }

        public bool AdHocLabel_HaloPen
        {
            get
            {
                return _AdHocLabel_HaloPen;
            }
            set
            {
                if (_AdHocLabel_HaloPen == value)
                    return;
                _AdHocLabel_HaloPen = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AdHocLabel_HaloPen"));
            }
        }

        public int AdHocLabel_HaloColor
        {
            get
            {
                return _AdHocLabel_HaloColor;
            }
            set
            {
                if (_AdHocLabel_HaloColor == value)
                    return;
                _AdHocLabel_HaloColor = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AdHocLabel_HaloColor"));
            }
        }

        public double AdHocLabel_HaloSize
        {
            get
            {
                return _AdHocLabel_HaloSize;
            }
            set
            {
                if (_AdHocLabel_HaloSize == value)
                    return;
                _AdHocLabel_HaloSize = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AdHocLabel_HaloSize"));
            }
        }

        #endregion // Public Properties

        #region Event Handling Code

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so other code can raise the event for any property name it passes.
        /// </summary>
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // With no subscribers the call does nothing; handlers run synchronously inside the
            // setter that raised the change.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, e);
        }

        #endregion // Event Handling Code
    }
}
