/*
 * Keeps a two-character state box in step with linked city and zip controls through a ZipCodeTools
 * lookup. When the box becomes visible on a BRALANORForm, it re-reads its validation flag from the
 * application's database settings and subscribes to that form's CommitControlData event. When the
 * form commits this control, the handler trims the text and, if validation is on, calls DoLookup.
 * DoLookup writes the found zip, city and state back into the three controls and can move focus to
 * a linked control that comes later in tab order. No lookup runs while the linked zip box uses its
 * Canadian mask.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    public class BStateTextBox : BTextBox
    {

        ZipCodeTools zipTools = new ZipCodeTools();

        #region " Properties "

        /// <summary>
        /// Turns validation and lookup off whatever the database settings say; the setter reapplies
        /// SetValidation at once.
        /// </summary>
        bool _OverrideTurnOffValidation = false;
        [DefaultValue(false)]
        public bool OverrideTurnOffValidation
        {
            get { return _OverrideTurnOffValidation; }
            set
            {
                if (_OverrideTurnOffValidation == value)
                    return;
                _OverrideTurnOffValidation = value;
                SetValidation();
            }
        }


        /// <summary>
        /// City control that DoLookup reads and fills; while it or ZipControl is unset, DoLookup
        /// does nothing.
        /// </summary>
        Control _CityControl;
        [DefaultValue(null)]
        public Control CityControl
        {
            get { return _CityControl; }
            set
            {
                if (_CityControl == value)
                    return;
                _CityControl = value;
            }
        }

        Control _ZipControl;
        [DefaultValue(null)]
        public Control ZipControl
        {
            get { return _ZipControl; }
            set
            {
                if (_ZipControl == value)
                    return;
                _ZipControl = value;
            }
        } 

        #endregion

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Gates the lookup on commit. SetValidation overwrites it whenever database settings are
        /// loaded, so a value set by hand only lasts while those settings are absent.
        /// </summary>
        bool _DoValidateAndLookup = true;
        [DefaultValue(true)]
        public bool DoValidateAndLookup
        {
            get { return _DoValidateAndLookup; }
            set
            {
                if (_DoValidateAndLookup == value)
                    return;
                _DoValidateAndLookup = value;
            }
        }

        public BStateTextBox()
        {
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            zipTools = new ZipCodeTools();

            // Limits input to two characters, the length of a state code.
            this.MaxLength = 2;
            
            // Applies the database settings as soon as the control exists; OnVisibleChanged
            // repeats this each time the box is shown on a BRALANORForm.
            SetValidation();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Acts only at run time, not in the designer, and only when the top-level window is a
            // BRALANORForm, because its CommitControlData event drives the lookup.
            if ((this.TopLevelControl != null) && (this.DesignMode == false))
            {
                if (this.TopLevelControl is LanbeLia.Dialog.Base.BRALANORForm)
                {
                    // Settings are re-read on every visibility change. The handler is removed
                    // before it is added, so repeated showing and hiding leaves exactly one
                    // subscription.
                    SetValidation();
                    (this.TopLevelControl as LanbeLia.Dialog.Base.BRALANORForm).CommitControlData -= new LanbeLia.Dialog.Base.CommitControlDataEvent(BStateTextBox_CommitControlData);
                    (this.TopLevelControl as LanbeLia.Dialog.Base.BRALANORForm).CommitControlData += new LanbeLia.Dialog.Base.CommitControlDataEvent(BStateTextBox_CommitControlData);
                }
            }
        }

        /// <summary>
        /// Derives _DoValidateAndLookup: false when OverrideTurnOffValidation is set, otherwise the
        /// UseCityStateZipValidation setting. With no database settings loaded, the flag keeps its
        /// current value, which is true by default.
        /// </summary>
        void SetValidation()
        {
            if (Settings.ApplicationGlobal.ApplicationDatabaseSettings != null)
            {
                if (OverrideTurnOffValidation == true)
                {
                    _DoValidateAndLookup = false;
                    return;
                }

                if (Settings.ApplicationGlobal.ApplicationDatabaseSettings.UseCityStateZipValidation == true)
                    _DoValidateAndLookup = true;
                else
                    _DoValidateAndLookup = false;
            }
        }

        private void DoLookup()
        {
            if ((_ZipControl == null) || (_CityControl == null))
                return;

            // Canadian codes are not looked up from the state box.
            if ((ZipControl != null) && (ZipControl is BZipTextBox) && ((ZipControl as BZipTextBox).IsCanadianMask == true))
                return;

            // Looks up a record from the current zip, city and state text, passing ZipChange.State
            // as the field that changed.
            MelveTor.Data.ZipCode.ZipCode zip = zipTools.DoLookup(_ZipControl.Text, _CityControl.Text, this.Text, LanbeLia.Tools.ZipCodeTools.ZipChange.State);

            // With no matching record, only the state text is cleared; the zip and city controls
            // are left as they were.
            if (zip == null)
            {
                this.Text = string.Empty;
                return;
            }

            _ZipControl.Text = zip.Zip;
            // With ForceCaps, the city and state from the record are uppercased; the zip is always
            // written as returned.
            if (Settings.ApplicationGlobal.ApplicationDatabaseSettings.ForceCaps)
            {
                _CityControl.Text = zip.City.ToUpper();
                this.Text = zip.State.ToUpper();
            }
            else
            {
                _CityControl.Text = zip.City;
                this.Text = zip.State;
            }

            // Focus moves only when a linked control follows this box in tab order, and the later
            // of zip and city wins. For example, with state 3, city 4 and zip 5, focus goes to
            // zip, and only if zip now has text.
            if ((_ZipControl.TabIndex > this.TabIndex) || (_CityControl.TabIndex > this.TabIndex))
            {
                if (_ZipControl.TabIndex > _CityControl.TabIndex)
                {
                    if (!string.IsNullOrEmpty(_ZipControl.Text))
                        _ZipControl.Focus();
                }
                else
                {
                    if (!string.IsNullOrEmpty(_CityControl.Text))
                        _CityControl.Focus();
                }
            }
            this.Text = zip.State;
        }

        bool Validate()
        {
            return true;
        }

        void BStateTextBox_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            // The form raises this event for every control, so commits of other controls are
            // ignored.
            if (!control.Equals(this))
                return;

            if (!string.IsNullOrEmpty(this.Text))
            {
                // Trimming first means text made only of spaces becomes empty and skips the
                // lookup.
                this.Text = this.Text.Trim();
            }

            if ((string.IsNullOrEmpty(this.Text) == false) && (_DoValidateAndLookup == true))
            {
                if (Validate() == false)
                {
                    e.Cancel = true;
                    return;
                }

                DoLookup();
            }
        }
    }
}
