/*
 * Edits a duration as two integer number boxes, whole hours up to 999 and minutes up to 59, and
 * exposes them as one TimeSpan. The boxes hold the value. The getter rebuilds the cached TimeSpan
 * from them when it no longer matches, the setter writes into them, and a change in either box
 * raises PropertyChanged for TimeSpan. ReadOnly is pushed to both boxes and the associated label,
 * and Enabled to the label. Data commits are forwarded to the hosting BRALANORForm together with
 * the previous TimeSpan.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using LanbeLia.Controls.Base;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    public partial class BTimeSpanTextBox : BRALANORUserControl, Internal.IControlUsesAssociatedLabel
         , IReadOnly
    {
        /// <summary>
        /// Captured by SetTimeSpan before it writes new numbers, and passed to the form on commit
        /// as the previous value.
        /// </summary>
        private TimeSpan _PreviousTimeSpan = new TimeSpan();
        /// <summary>
        /// Cache of the last value read; it is used only while IsTimeSpanAccurate says the boxes
        /// still match it.
        /// </summary>
        private TimeSpan _TimeSpan = new TimeSpan();

        private Label _AssociatedLabel = null;
        private string _AuditDisplayName = string.Empty;
        private bool _AuditDisplayNameOverride = false;
        private bool _ReadOnly = false;
        /// <summary>
        /// Guards OnCommitControlData, so a commit raised while another is in progress returns at
        /// once.
        /// </summary>
        private bool inCommitControl = false;

        #region Properties
        public TimeSpan TimeSpan
        {
            get
            {
                // If the boxes changed since the last read, the cache is rebuilt; boxes showing 26
                // and 30 yield 1.02:30:00.
                if (!this.IsTimeSpanAccurate(_TimeSpan))
                {
                    _TimeSpan = this.CreateTimeSpan();
                }
                return _TimeSpan;
            }
            set
            {
                // A value the boxes already show is ignored, and seconds are not compared. Setting
                // 01:30:45 when the boxes show 1 and 30 changes nothing and raises no event.
                if (this.IsTimeSpanAccurate(value))
                {
                    return;
                }

                this.SetTimeSpan(value);
                OnPropertyChanged("TimeSpan");
            }
        }

        public BNumberBox MinutesNumberBox
        {
            get { return nbMinutes; }
        }

        public BNumberBox HoursNumberBox
        {
            get { return nbHours; }
        }
        #endregion

        public BTimeSpanTextBox()
            : base()
        {
            InitializeComponent();

            LanbeLia.Tools.DatabaseFormLinker.AddReportFavoritesContextMenuToControl(nbHours, true);
            LanbeLia.Tools.DatabaseFormLinker.AddReportFavoritesContextMenuToControl(nbMinutes, true);
        }

        #region Event Handling
        private void nbHours_ValueChanged(object sender, EventArgs e)
        {
            // Each box edit re-announces TimeSpan; the new value is computed when TimeSpan is next
            // read.
            OnPropertyChanged("TimeSpan");
        }

        private void nbMinutes_ValueChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("TimeSpan");
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Control Properties

        [Category("Associated Controls")]
        [Description("Indicates the Label whose Enabled property should be tied to the Control Enabled property.")]
        public Label AssociatedLabel
        {
            get { return _AssociatedLabel; }
            set
            {
                if (_AssociatedLabel == value)
                {
                    return;
                }

                _AssociatedLabel = value;
                if (_AssociatedLabel != null)
                {
                    // AssociatedControl is found by reflection, so any Label type works. When the
                    // property is present it is pointed back at this control, making the link
                    // two-way, and the label's Enabled state is then synced.
                    Type type = _AssociatedLabel.GetType();
                    PropertyInfo AssociatedControlProperty = type.GetProperty("AssociatedControl");
                    if (AssociatedControlProperty != null && AssociatedControlProperty.GetValue(_AssociatedLabel, null) != this)
                    {
                        AssociatedControlProperty.SetValue(_AssociatedLabel, this, null);
                    }
                }
                if (_AssociatedLabel != null)
                {
                    _AssociatedLabel.Enabled = this.Enabled;
                }
                OnPropertyChanged("AssociatedLabel");
            }
        }

        [Category("Audit Settings"), Description("Indicates the AuditDisplayName property will be used when auditing this field."), DefaultValue(false)]
        public bool AuditDisplayNameOverride
        {
            get { return _AuditDisplayNameOverride; }
            set
            {
                if (_AuditDisplayNameOverride == value)
                {
                    return;
                }

                _AuditDisplayNameOverride = value;
                this.OnPropertyChanged("AuditDisplayNameOverride");
            }
        }

        [Category("Audit Settings"), Description("Indicates the Display Name that will be used when auditing this field."), DefaultValue("")]
        public string AuditDisplayName
        {
            get { return _AuditDisplayName; }
            set
            {
                if (_AuditDisplayName == value)
                {
                    return;
                }

                _AuditDisplayName = value;
                this.OnPropertyChanged("AuditDisplayName");
            }
        }

        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                if (_ReadOnly == value)
                {
                    return;
                }

                _ReadOnly = value;

                // Both boxes and the label follow the new state, and the change is announced only
                // when the value actually differs.
                nbHours.ReadOnly = value;
                nbMinutes.ReadOnly = value;

                if (AssociatedLabel != null)
                {
                    ControlTools.SetReadOnly(AssociatedLabel, ReadOnly);
                }

                this.OnPropertyChanged("ReadOnly");
            }
        }
        #endregion


        #region Control Events
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            if (_AssociatedLabel != null)
            {
                _AssociatedLabel.Enabled = this.Enabled;
                // A BLabel is repainted explicitly after its Enabled state changes.
                if (_AssociatedLabel is BLabel)
                {
                    (_AssociatedLabel as BLabel).PaintControl();
                }
            }
        }

        protected override void OnCommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            if (this.inCommitControl)
            {
                return;
            }

            this.inCommitControl = true;
            // The base handler runs first. A BRALANORForm at the top level then receives
            // _PreviousTimeSpan rather than the supplied previousValue.
            base.OnCommitControlData(previousValue, control, e);
            if ((this.TopLevelControl != null) && (this.TopLevelControl is BRALANORForm))
            {
                (this.TopLevelControl as BRALANORForm).OnCommitControlData(_PreviousTimeSpan, this, e);
            }
            this.inCommitControl = false;
        }
        #endregion

        #region Scripting

        #endregion

        #region Validation methods
        #endregion

        #region Misc Methods
        private TimeSpan CreateTimeSpan()
        {
            // Seconds are always zero, and hours above 23 roll into days, so 26 hours gives
            // 1.02:00:00.
            return new TimeSpan(nbHours.RoundedValue, nbMinutes.RoundedValue, 0);
        }

        private bool IsTimeSpanAccurate(TimeSpan timeSpan)
        {
            // Compares whole TotalHours, so 1.02:30:00 matches an hours box showing 26, not the
            // Hours component of 2.
            return ((nbHours.RoundedValue == (int)Math.Floor(timeSpan.TotalHours)) &&
                (nbMinutes.RoundedValue == this.GetMinutes(timeSpan)));
        }

        private void SetTimeSpan(TimeSpan timeSpan)
        {
            _PreviousTimeSpan = _TimeSpan;
            // Hours get the floored TotalHours and minutes get the Minutes component, so
            // 1.02:45:10 writes 26 and 45 and drops the seconds.
            nbHours.Value = Math.Floor(timeSpan.TotalHours);
            nbMinutes.Value = this.GetMinutes(timeSpan);
        }

        private int GetMinutes(TimeSpan timeSpan)
        {
            return timeSpan.Minutes;
        }
        #endregion

    }


}
