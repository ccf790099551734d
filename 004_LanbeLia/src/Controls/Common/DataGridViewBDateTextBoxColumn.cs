/*
 * Holds the settings for a column of date cells; its cell template receives this column, so every
 * cell reads and writes these values. The three hide flags exclude one another. Changing any of
 * them clears the other two and resets Mask to match: ##/## without year, ##/#### without day,
 * #### for year only, and ##/##/#### when the flag is turned off. Clone copies all five settings.
 */
using System.Windows.Forms;
using MelveTor.Security;
using MelveTor.Tools;
using LanbeLia.Controls.Internal;

namespace LanbeLia.Controls.Common {
    public class DataGridViewBDateTextBoxColumn : DataGridViewTextBoxColumn {
        /// <summary>
        /// Setting HideYear clears the other flags through their fields, so their setters and mask
        /// logic do not run. Setting the current value again returns early and leaves Mask as it
        /// is.
        /// </summary>
        private bool _HideYear = false;
        [System.ComponentModel.DefaultValue( false )]
        public bool HideYear {
            get {
                return _HideYear;
            }
            set {
                if( _HideYear == value ) {
                    return;
                }
                _HideDayAndMonth = false;
                _HideDay = false;
                _HideYear = value;
                if( _HideYear ) {
                    Mask = "##/##";
                } else {
                    Mask = "##/##/####";
                }
            }
        }
        private bool _HideDay = false;
        [System.ComponentModel.DefaultValue( false )]
        public bool HideDay {
            get {
                return _HideDay;
            }
            set {
                if( _HideDay == value ) {
                    return;
                }
                // Same pattern as HideYear: for example, turning HideDay on after HideYear clears
                // HideYear and replaces the ##/## mask with ##/####.
                _HideDayAndMonth = false;
                _HideYear = false;
                _HideDay = value;
                if( _HideDay ) {
                    Mask = "##/####";
                } else {
                    Mask = "##/##/####";
                }
            }
        }
        private bool _HideDayAndMonth = false;
        [System.ComponentModel.DefaultValue( false )]
        public bool HideDayAndMonth {
            get {
                return _HideDayAndMonth;
            }
            set {
                if( _HideDayAndMonth == value ) {
                    return;
                }
                _HideDay = false;
                _HideYear = false;
                _HideDayAndMonth = value;
                if( _HideDayAndMonth ) {
                    Mask = "####";
                } else {
                    Mask = "##/##/####";
                }
            }
        }
        private bool _HideLookupButton = false;
        [System.ComponentModel.DefaultValue( false )]
        public bool HideLookupButton {
            get {
                return _HideLookupButton;
            }
            set {
                if( _HideLookupButton == value ) {
                    return;
                }
                _HideLookupButton = value;
            }
        }
        /// <summary>
        /// Mask can also be set directly, but any later change to a hide flag overwrites it.
        /// </summary>
        private string _Mask = "##/##/####";
        [System.ComponentModel.DefaultValue( "##/##/####" )]
        [System.ComponentModel.Description( "Sets the format mask for this date text box" )]
        [System.ComponentModel.Category( "Behavior" )]
        public string Mask {
            get {
                return _Mask;
            }
            set {
                if( _Mask == value ) {
                    return;
                }
                _Mask = value;
            }
        }

        public DataGridViewBDateTextBoxColumn()
            : base() {
            // The template is created with this column, so cloned cells share these settings.
            this.CellTemplate = new DataGridViewBDateTextBoxCell( this );
        }

        public override object Clone() {
            // The base Clone copies only base-class state, so each custom field is copied by hand.
            DataGridViewBDateTextBoxColumn Clone = (DataGridViewBDateTextBoxColumn)base.Clone();
            Clone._Mask = _Mask;
            Clone._HideLookupButton = _HideLookupButton;
            Clone._HideDay = _HideDay;
            Clone._HideDayAndMonth = _HideDayAndMonth;
            Clone._HideYear = _HideYear;
            return Clone;
        }
    }
}
