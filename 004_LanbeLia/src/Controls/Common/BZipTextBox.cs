/*
 * Masked zip code box that switches between a five-digit US mask, optionally extended by a '-####'
 * ending, and an eight-character Canadian mask, based on the first character typed or assigned. It
 * reads its validation flag from the application's database settings and, once visible on a
 * BRALANORForm, subscribes to CommitControlData. On commit it trims its text and calls Validate.
 * Validate looks the code up with ZipCodeTools, fills the linked city and state controls, rewrites
 * its own text to the found zip and moves focus onward. A failed US lookup shows a balloon tip and
 * clears the box. With validation off, the mask becomes a free-form run of 'C' characters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    public class BZipTextBox : BMaskedTextBox
    {

        ZipCodeTools zipTools = new ZipCodeTools();

        /// <summary>
        /// In a masked text box, 'C' accepts any character and is optional, so the Canadian mask
        /// allows up to eight characters of any kind; '#' in the US mask takes a digit or space.
        /// </summary>
        const string CanadianMask = "CCCCCCCC";
        const string USAMask = "#####";

        /// <summary>
        /// True only for the exact eight-'C' mask. The free-form masks set when validation is off
        /// are 5 or 10 characters long, so they never count as Canadian.
        /// </summary>
        public bool IsCanadianMask
        {
            get { return ( Mask == CanadianMask ); }
        }
        #region " Properties "

        /// <summary>
        /// Turns validation and lookup off whatever the database settings say; the setter reapplies
        /// SetValidation, and with it the mask, at once.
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

        Control _StateControl;
        [DefaultValue(null)]
        public Control StateControl
        {
            get { return _StateControl; }
            set
            {
                if (_StateControl == value)
                    return;
                _StateControl = value;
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
                string val = MelveTor.Tools.StringTools.GetString(value);

                // Assigning text also picks the mask. Empty text, a leading digit or the literal
                // "XXXXX" leave Canadian mode: the mask switches to US while validating, otherwise
                // SetValidation runs again. A leading letter enters Canadian mode, so "K1A 0B1"
                // assigned to a US-masked box switches the mask first.
                if ((val.Length == 0) || ((val.Length > 0) && (Char.IsDigit(value[0]) == true || value == "XXXXX"))) 
                {
                    if (this.Mask == CanadianMask)
                    {
                        if (_DoValidateAndLookup == false)
                        {
                            SetValidation();
                        }
                        else
                        {
                            Mask = USAMask;
                            UpdateControlMask();
                        }
                    }
                }
                else if ((val.Length > 0) && (Char.IsLetter(value[0])) && (Mask != CanadianMask))
                {
                    Mask = CanadianMask;
                    UpdateControlMask();
                }

                // The text is stored only after the mask has been chosen, so it is applied against
                // the new mask.
                base.Text = value;
            }
        }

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

        /// <summary>
        /// Adds the optional '-####' ending to the US mask, but only while validation is on; the
        /// setter refreshes the mask immediately.
        /// </summary>
        bool _UseNineDigitZipCode = true;
        [DefaultValue(true)]
        public bool UseNineDigitZipCode
        {
            get { return _UseNineDigitZipCode; }
            set
            {
                if (_UseNineDigitZipCode == value)
                    return;
                _UseNineDigitZipCode = value;

                UpdateControlMask();
            }
        }

        public BZipTextBox()
        {
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            zipTools = new ZipCodeTools();

            // Starts in US mode. SetValidation runs last so it can replace the mask with a
            // free-form one when validation is off.
            PromptChar = ' ';
            Mask = USAMask;
            UpdateControlMask();

            SetValidation();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Reapplies the mask ending on every show so it matches the current nine-digit and
            // validation flags.
            if (this.Visible == true)
                UpdateControlMask();

            if ((this.TopLevelControl != null) && (this.DesignMode == false))
            {
                if (this.TopLevelControl is LanbeLia.Dialog.Base.BRALANORForm)
                {
                    // Re-reads the settings on each visibility change. The handler is removed
                    // before it is added, so only one subscription remains.
                    SetValidation();
                    (this.TopLevelControl as LanbeLia.Dialog.Base.BRALANORForm).CommitControlData -= new LanbeLia.Dialog.Base.CommitControlDataEvent(BZipTextBox_CommitControlData);
                    (this.TopLevelControl as LanbeLia.Dialog.Base.BRALANORForm).CommitControlData += new LanbeLia.Dialog.Base.CommitControlDataEvent(BZipTextBox_CommitControlData);
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The mode switches from the keyboard only when the box is empty or a selection as
            // long as the mask is selected. A letter turns a US mask, plain or '#####-####', into
            // the Canadian one. A digit, mapped from the key and Shift state through
            // KeyPressManager, turns Canadian back into US.
            if ((string.IsNullOrEmpty(this.Text)) || (this.SelectionLength == this.Mask.Length))
            {
                if ((e.KeyCode >= Keys.A) && (e.KeyCode <= Keys.Z))
                {
                    if ((Mask == USAMask)  || (Mask == "#####-####"))
                    {
                        try
                        {
                            // ignoreTextChange is true only while the mask is swapped and is reset
                            // in finally, so an exception cannot leave it set.
                            ignoreTextChange = true;
                            Mask = CanadianMask;
                            UpdateControlMask();
                        }
                        finally
                        {
                            ignoreTextChange = false;
                        }
                    }
                }
                else if ((Char.IsDigit(UserInterface.KeyPressManager.KeyToChar(e.KeyCode, e.Shift)) == true) && (Mask == CanadianMask))
                {
                    try
                    {
                        ignoreTextChange = true; 
                        Mask = USAMask;
                        UpdateControlMask();
                    }
                    finally
                    {
                        ignoreTextChange = false;
                    }
                }
            }
            // The base handler runs after any switch, so the key is entered under the new mask.
            base.OnKeyDown(e);
        }

        protected override void OnMaskChanged(EventArgs e)
        {
            base.OnMaskChanged(e);
        }

        /// <summary>
        /// Canadian mode resets the mask and drops any optional ending. US mode gets the '-####'
        /// ending only when nine-digit codes are used and validation is on. The prompt character is
        /// a space in both.
        /// </summary>
        void UpdateControlMask()
        {

                if (Mask == CanadianMask)
                {
                    ResetMask();
                    OptionalEnding = string.Empty;
                    PromptChar = ' ';
                }
                else
                {
                    PromptChar = ' ';
                    if (UseNineDigitZipCode && _DoValidateAndLookup)
                        OptionalEnding = "-####";
                    else
                        OptionalEnding = string.Empty;
                }
        }

        /// <summary>
        /// Recomputes _DoValidateAndLookup from OverrideTurnOffValidation and
        /// UseCityStateZipValidation, then fits the mask to it. When on, an empty mask becomes the
        /// US mask. When off, the mask ends as 10 'C' characters with nine-digit codes, or 5
        /// without. Nothing changes while no database settings are loaded.
        /// </summary>
        void SetValidation()
        {
            if (Settings.ApplicationGlobal.ApplicationDatabaseSettings != null)
            {
                if (OverrideTurnOffValidation == true)
                {
                    _DoValidateAndLookup = false;
                }
                else
                {
                    if (Settings.ApplicationGlobal.ApplicationDatabaseSettings.UseCityStateZipValidation == true)
                        _DoValidateAndLookup = true;
                    else
                        _DoValidateAndLookup = false;
                }
                
                // Clearing the mask first makes UpdateControlMask take its US branch and set an
                // empty ending before the free-form mask is applied.
                if (this._DoValidateAndLookup == false)
                    Mask = String.Empty;
                else
                { 
                    if (string.IsNullOrEmpty(Mask))
                        Mask = USAMask;
                }
                UpdateControlMask();

                if (_DoValidateAndLookup == false)
                {
                    if (UseNineDigitZipCode == true)
                        Mask = new string('C', 10);
                    else
                        Mask = new string('C', 5);
                }
            }
        }

        /// <summary>
        /// Returns true without any lookup unless both the city and state controls are linked. The
        /// first lookup uses the full text and an extra true argument; a miss under the Canadian
        /// mask returns true right away.
        /// </summary>
        public bool Validate()
        {
            if ((_CityControl == null) || (_StateControl == null))
                return true;

            string controlZip = this.Text;
            MelveTor.Data.ZipCode.ZipCode zip = zipTools.DoLookup(controlZip, _CityControl.Text, _StateControl.Text, LanbeLia.Tools.ZipCodeTools.ZipChange.Zip, true);

            if (zip == null)
            {
                if (Mask == CanadianMask)
                    return true;

                // For a nine-digit US entry, the retry uses only the first five characters, e.g.
                // '12345-6789' becomes '12345'. A final plain lookup uses whatever controlZip now
                // holds.
                if ((_UseNineDigitZipCode == true) && (controlZip.Length > 5))
                {
                    controlZip = controlZip.Substring(0, 5);
                    zip = zipTools.DoLookup(controlZip, _CityControl.Text, _StateControl.Text, LanbeLia.Tools.ZipCodeTools.ZipChange.Zip);
                }
            }

            if (zip == null)
                zip = zipTools.DoLookup(controlZip, _CityControl.Text, _StateControl.Text, LanbeLia.Tools.ZipCodeTools.ZipChange.Zip);

            // Still no match: a balloon tip reports the code, the box is cleared and keeps focus
            // for re-entry, and false is returned.
            if (zip == null)
            {
                string msg = "Invalid Zip Code '" + controlZip + "'";
                string tooltip = msg;
                string title = "Error";

                BalloonTip tip = BalloonTip.GetBallonTip();
                tip.Format(this, BalloonTipType.MessageBalloon, title, tooltip, BalloonAlignment.BottomRight, BalloonTipIcon.Info);
                tip.Show();

                this.Text = "";
                this.Focus();
                return false;
            }

            // With ForceCaps, the city and state from the record are uppercased before being
            // written.
            if (Settings.ApplicationGlobal.ApplicationDatabaseSettings.ForceCaps)
            {
                _CityControl.Text = zip.City.ToUpper();
                _StateControl.Text = zip.State.ToUpper();
            }
            else
            {
                _CityControl.Text = zip.City;
                _StateControl.Text = zip.State;
            }

            // The text becomes the record's zip unless it already starts with that zip and a
            // hyphen, so '12345-6789' stays whole when the record holds '12345'.
            if (string.IsNullOrEmpty(this.Text) || !(this.Text.StartsWith(zip.Zip + "-")))
                this.Text = zip.Zip;

            // Focus passes to the later of state and city when either follows this box in tab
            // order; unlike the state box, their text is not checked first.
            if ((_StateControl.TabIndex > this.TabIndex) || (_CityControl.TabIndex > this.TabIndex))
            {
                if (_StateControl.TabIndex > _CityControl.TabIndex)
                {
                    _StateControl.Focus();
                }
                else
                {
                    _CityControl.Focus();

                }
            }

            return true;
        }

        void BZipTextBox_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            // Ignores commits of other controls. Trimming can turn space-only text empty, which
            // then skips validation.
            if (!control.Equals(this))
                return;

            if (!string.IsNullOrEmpty(this.Text))
            {
                this.Text = this.Text.Trim();
            }

            if ((string.IsNullOrEmpty(this.Text) == false) && (_DoValidateAndLookup == true))
            {
                Validate();
            }
        }

    }
}
