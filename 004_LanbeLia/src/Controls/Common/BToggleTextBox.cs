/*
 * Shows a single data field either as an editable child control or as a read-only label, switching
 * between them from the edit mode reported by the surrounding record view. Each kind of edit
 * control is created lazily and added to the child collection on first access, and
 * EditingControlType picks which one EditControl returns. The read-only label's Text is bound to
 * that edit control's Text through origDataBinding, so both show the same value.
 * RefreshVisibleControl decides what is shown; it is reached from visibility changes, the record
 * view's mode-change event and property setters, unless ManualToggle hands the switching to
 * ShowReadOnlyControl. Validation settings such as RequiredField are pushed by reflection onto
 * every child that has a property of the same name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using LanbeLia.UserInterface;
using LanbeLia.Interfaces;
using LanbeLia.Controls.Internal;
using LanbeLia.Controls.Base;

using BRALANORLibrary = global::MelveTor;

namespace LanbeLia.Controls.Common {
	/// <summary>
	/// Hosts one ReadOnlyText label plus up to fifteen edit controls, only one of which is meant to
	/// be visible and enabled at a time.
	/// </summary>
	public class BToggleTextBox : BRALANORUserControl, IControlUsesAssociatedLabel, IReadOnly {
		#region IReadOnly Members
		/// <summary>
		/// Delegates to the current edit control when it implements IReadOnly; otherwise the field
		/// counts as read-only only while the label is visible.
		/// </summary>
		public bool ReadOnly {
			get {
				if (EditControl is IReadOnly) {
					IReadOnly readOnly = EditControl as IReadOnly;
					return readOnly.ReadOnly;
				}
				// Evaluating EditControl here can create that child control, because the
				// edit-control getters build their child on first access.
				return ReadOnlyText != null && ReadOnlyText.Visible;
			}
			// When the edit control does not implement IReadOnly, the assigned value is dropped
			// and nothing is stored.
			set {
				if (EditControl is IReadOnly) {
					IReadOnly readOnly = EditControl as IReadOnly;
					readOnly.ReadOnly = value;
				}
			}
		}
		#endregion

		#region Enumerations
		/// <summary>
		/// Each member maps to one child getter in EditControl; TextBox is the first member, so it
		/// is also the default value of _EditingControlType.
		/// </summary>
		public enum ToggleType {
			TextBox,
			NumberBox,
			MaskedTextBox,
			MultiMaskedTextBox,
			ComboBox,
			DateTextBoxWithLookup,
			LookupTextBox,
			LookupMaskedTextBox,
			GLNumber,
			LinkLabel,
			CityTextBox,
			StateTextBox,
			ZipTextBox,
			CustomType,
			CheckBox
		}
		#endregion

		#region Private Members
		private string _AuditDisplayName = string.Empty;
		/// <summary>
		/// Visible state seen at the end of the last OnVisibleChanged pass; the hide sequence runs
		/// only on a visible-to-hidden transition.
		/// </summary>
		private bool wasVisible;
		/// <summary>
		/// Re-entrancy guard: OnVisibleChanged sets Visible itself, and nested calls must return
		/// without refreshing again.
		/// </summary>
		private bool inVisibilityChanging = false;
		/// <summary>
		/// Becomes true once a record view has been found and its mode-change event hooked; later
		/// attempts then return at once.
		/// </summary>
		private bool subscribedToEvents = false;

		/// <summary>
		/// Binding of ReadOnlyText.Text to the edit control's Text; it is kept so it can be
		/// re-added after the "[Next Available]" text clears the label's bindings.
		/// </summary>
		protected Binding origDataBinding;

		/// <summary>
		/// Type instantiated for ToggleType.CustomType; the instance is cached in _CustomControl
		/// and is not rebuilt when the type changes.
		/// </summary>
		private System.Type _CustomControlType;
		private Control _CustomControl;

		private bool _AuditDisplayNameOverride;

		private Label _AssociatedLabel;
		private bool _ForceLeftAlignNumberbox;

		/// <summary>
		/// Starts true, so a field counts as required until RefreshVisibleControl or ManualToggle
		/// turns it off.
		/// </summary>
		private bool _RequiredField = true;
		private bool _RequireUnique;
		private string _NotUniqueMessage = string.Empty;
		private bool _ValidateField = true;
		private string _EmptyValueMessage = string.Empty;

		private bool _ManualToggle;
		private ToggleType _EditingControlType;

		/// <summary>
		/// ForceNextAvailable extends the placeholder to non-zero edit modes; NextAvailable enables
		/// the placeholder at all (see RefreshVisibleControl).
		/// </summary>
		private bool _ForceNextAvailable;
		private bool _NextAvailable;
		#endregion

		#region Visual Elements
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Label that shows the bound value, or the "[Next Available]" text, whenever the edit
		/// control is hidden.
		/// </summary>
		public BReadOnlyField ReadOnlyText;
		#endregion

		#region Protected Properties
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Type CustomControlType {
			get {
				return this._CustomControlType;
			}
			set {
				this._CustomControlType = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected Control CustomControl {
			get {
				if (ControlTools.DesignMode()) return null;
				if (CustomControlType == null) return null;
				if (this._CustomControl == null) {
					// Activator.CreateInstance(Type) needs a public parameterless constructor on
					// CustomControlType.
					this._CustomControl = Activator.CreateInstance(this.CustomControlType) as Control;
					_CustomControl.Dock = DockStyle.Fill;
					System.Type type = this._CustomControl.GetType();
					// Copies the current RequireUnique and RequiredField values only if the custom
					// type declares those properties; other validation settings are not copied
					// here.
					PropertyInfo reqInfo = type.GetProperty("RequireUnique");
					if (reqInfo != null) {
						reqInfo.SetValue(this._CustomControl, RequireUnique, null);
					}

					reqInfo = type.GetProperty("RequiredField");
					if (reqInfo != null) {
						reqInfo.SetValue(this._CustomControl, RequiredField, null);
					}
					// Once the instance is in Controls, later setter loops over Controls propagate
					// settings to it.
					this.Controls.Add(this._CustomControl);
				}
				return this._CustomControl;
			}
		}

		[Browsable(false)]
		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		protected BReadOnlyField BReadOnlyText {
			get {
				return this.ReadOnlyText;
			}
		}

		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BLinkLabel BLinkLabel {
			get {
				return this.LinkLabel;
			}
		}

		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BGLNumber BGLNumber {
			get {
				return this.GLNumber;
			}
		}

		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BTextBox BTextBox {
			get {
				return this.TextBox;
			}
		}

		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BNumberBox BNumberBox {
			get {
				return this.NumberBox;
			}
		}

		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BCheckBox BCheckBox {
			get {
				return this.CheckBox;
			}
		}

		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BMaskedTextBox BMaskedTextBox {
			get {
				return this.MaskedTextBox;
			}
		}

		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BMultiMaskedTextBox BMultiMaskedTextBox {
			get {
				return this.MultiMaskedTextBox;
			}
		}

		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BComboBox BComboBox {
			get {
				return this.ComboBox;
			}
		}

		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BDateTextBoxWithLookup BDateTextBoxWithLookup {
			get {
				return this.DateTextBoxWithLookup;
			}
		}

		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BLookupTextBox BLookupTextBox {
			get {
				return this.LookupTextBox;
			}
		}

		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BLookupMaskedTextBox BLookupMaskedTextBox {
			get {
				return this.LookupMaskedTextBox;
			}
		}

		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BCityTextBox BCityTextBox {
			get {
				return this.CityTextBox;
			}
		}

		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BStateTextBox BStateTextBox {
			get {
				return this.StateTextBox;
			}
		}

		[Category("_Edit Box")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BZipTextBox BZipTextBox {
			get {
				return this.ZipTextBox;
			}
		}
		#endregion
		#region Public Properties
		[Category("Audit Settings")]	  
		[Description("Indicates the AuditDisplayName property will be used when auditing this field.")]
		[DefaultValue(false)]
		public bool AuditDisplayNameOverride {
			get {
				return this._AuditDisplayNameOverride;
			}
			set {
				if (this._AuditDisplayNameOverride == value) return;
				this._AuditDisplayNameOverride = value;
			}
		}

		[Category("Audit Settings")]	  
		[Description("Indicates the Display Name that will be used when auditing this field.")]
		[DefaultValue("")]
		public string AuditDisplayName {
			get {
				return this._AuditDisplayName;
			}
			set {
				if (this._AuditDisplayName == value) return;
				this._AuditDisplayName = value;
			}
		}

		[Category("_Edit Box"), Description("Indicates the Label whose Enabled property should be tied to the Control Enabled property."), DefaultValue((string)null)]
		public Label AssociatedLabel {
			get {
				return this._AssociatedLabel;
			}
			set {
				if (this._AssociatedLabel == value) return;
				this._AssociatedLabel = value;
				if (this._AssociatedLabel != null) {
					Type type = this._AssociatedLabel.GetType();
					PropertyInfo reqInfo = type.GetProperty("AssociatedControl");
					// Writes only when the label does not already point here, which avoids
					// re-triggering the label's setter when the label is the one that set this
					// property.
					if ((reqInfo != null) && (reqInfo.GetValue(this._AssociatedLabel, null) != this)) {
						reqInfo.SetValue(this._AssociatedLabel, this, null);
					}
					reqInfo = type.GetProperty("RequiredField");
					if (reqInfo != null) {
						reqInfo.SetValue(this._AssociatedLabel, RequiredField, null);
					}
				}
				if (this._AssociatedLabel != null) {
					// Enabled is synced once here; afterwards OnEnabledChanged keeps it in step.
					this._AssociatedLabel.Enabled = this.Enabled;
				}
			}
		}

		[Category("_Edit Box"), Description("Forces the numberbox subcontrol to left-align the text."), DefaultValue(false)]
		public bool ForceLeftAlignNumberbox {
			get {
				return this._ForceLeftAlignNumberbox;
			}
			set {
				if (this._ForceLeftAlignNumberbox == value) return;
				this._ForceLeftAlignNumberbox = value;
			}
		}

		[Category("_RequiredField"), Description("Draw visual queues indicating this field is required."), Browsable(false)]
		public bool RequiredField {
			get {
				return this._RequiredField;
			}
			set {
				if (this._RequiredField == value) return;
				this._RequiredField = value;
				if (this.AssociatedLabel != null && this.AssociatedLabel is BLabel) {
					((this.AssociatedLabel as BLabel)).RequiredField = this._RequiredField;
				}
				// Only children already created are reached; an edit control created later keeps
				// whatever its own constructor set.
				foreach (Control control in this.Controls) {
					Type type = control.GetType();
					PropertyInfo reqInfo = type.GetProperty("RequiredField");
					if (reqInfo != null) {
						reqInfo.SetValue(control, value, null);
					}
				}
				// Invalidate also runs OnInvalidated, which retries subscribing to the record
				// view.
				Invalidate();
			}
		}

		[Category("_RequiredField"), Description("If true - automatically validate that the field is unique when saving."), DefaultValue(false)]
		public bool RequireUnique {
			get {
				return this._RequireUnique;
			}
			set {
				if (this._RequireUnique == value) return;
				this._RequireUnique = value;
				foreach (Control control in this.Controls) {
					Type type = control.GetType();
					PropertyInfo reqInfo = type.GetProperty("RequireUnique");
					if (reqInfo != null) {
						reqInfo.SetValue(control, value, null);
					}
				}			
			}
		}

		[Category("_RequiredField"), Description("Error message to give if the control is empty when attempting to save a non-unique value."), DefaultValue("")]
		public string NotUniqueMessage {
			get {
				return this._NotUniqueMessage;
			}
			set {
				if (this._NotUniqueMessage == value) return;
				this._NotUniqueMessage = value;
				foreach (Control control in this.Controls) {
					Type type = control.GetType();
					PropertyInfo reqInfo = type.GetProperty("NotUniqueMessage");
					if (reqInfo != null) {
						reqInfo.SetValue(control, value, null);
					}
				}	
			}
		}

		[Category("_RequiredField"), Description("If true - automatically validate that the field isn't empty when saving."), DefaultValue(true)]
		public bool ValidateField {
			get {
				return this._ValidateField;
			}
			set {
				if (this._ValidateField == value) return;
				this._ValidateField = value;
				foreach (Control control in this.Controls) {
					Type type = control.GetType();
					PropertyInfo reqInfo = type.GetProperty("ValidateField");
					if (reqInfo != null) {
						reqInfo.SetValue(control, value, null);
					}
				}
			}
		}

		[Category("_RequiredField"), Description("Error message to give if the control is empty when attempting to save."), DefaultValue("")]
		public string EmptyValueMessage {
			get {
				return this._EmptyValueMessage;
			}
			set {
				if (this._EmptyValueMessage == value) return;
				this._EmptyValueMessage = value;
				foreach (Control control in this.Controls) {
					Type type = control.GetType();
					PropertyInfo reqInfo = type.GetProperty("EmptyValueMessage");
					if (reqInfo != null) {
						reqInfo.SetValue(control, value, null);
					}
				}
			}
		}

		[Category("_Edit Box"), Description("If set to true - it will not automatically toggle states based on the record forms state."), DefaultValue(false)]
		public bool ManualToggle {
			get {
				return this._ManualToggle;
			}
			set {
				if (this._ManualToggle == value) return;
				this._ManualToggle = value;
				// RequiredField is set to the inverse: true clears the required cue, false
				// restores it.
				this.RequiredField = !value;
				// Turning manual mode on shows the read-only label at once; turning it off changes
				// no visibility until the next refresh.
				if (value) {
					this.ReadOnlyText.Visible = true;
					ControlTools.RefreshBindingValues(this.ReadOnlyText);
				}
			}
		}

		public override string Text {
			// Reads and writes the current edit control; the read-only label follows through its
			// binding to that control's Text.
			get {
				Control control = EditControl;
				return control.Text;
			}
			set {
				Control control = EditControl;
				if (control.Text == value) return;
				control.Text = value;
			}
		}

		/// <summary>
		/// Only meaningful for DateTextBoxWithLookup; for any other type the getter yields null and
		/// the setter does nothing.
		/// </summary>
		public DateTime? DateTime {
			get {
				if (EditingControlType != ToggleType.DateTextBoxWithLookup) return null;
				BDateTextBoxWithLookup textBox = this.EditControl as BDateTextBoxWithLookup;
				return textBox.DateTextbox.DateTime;
			}
			set {
				if (EditingControlType != ToggleType.DateTextBoxWithLookup) return;
				BDateTextBoxWithLookup textBox = this.EditControl as BDateTextBoxWithLookup;
				// Assigning only on a change avoids re-raising the inner control's change handling
				// for an identical value.
				if (textBox.DateTextbox.DateTime != value) {
					textBox.DateTextbox.DateTime = value;
				}
			}
		}

		[DefaultValue(-1)]
		public int SelectedIndex {
			get {
				if (EditingControlType != ToggleType.ComboBox) return -1;
				BComboBox textBox = this.EditControl as BComboBox;
				return textBox.SelectedIndex;
			}
			set {
				if (EditingControlType != ToggleType.ComboBox) return;
				BComboBox textBox = this.EditControl as BComboBox;
				if (textBox.SelectedIndex != value) {
					textBox.SelectedIndex = value;
				}
			}
		}

		/// <summary>
		/// Each case calls a lazy getter, so reading this property creates and adds the selected
		/// child if it does not exist yet.
		/// </summary>
		public Control EditControl {
			get {
				switch (EditingControlType) {
					case ToggleType.TextBox:
						return this.TextBox;
					case ToggleType.NumberBox:
						return this.NumberBox;
					case ToggleType.MaskedTextBox:
						return this.MaskedTextBox;
					case ToggleType.MultiMaskedTextBox:
						return this.MultiMaskedTextBox;
					case ToggleType.ComboBox:
						return this.ComboBox;
					case ToggleType.GLNumber:
						return this.GLNumber;
					case ToggleType.DateTextBoxWithLookup:
						return this.DateTextBoxWithLookup;
					case ToggleType.LookupTextBox:
						return this.LookupTextBox;
					case ToggleType.LookupMaskedTextBox:
						return this.LookupMaskedTextBox;
					case ToggleType.LinkLabel:
						return this.LinkLabel;
					case ToggleType.CityTextBox:
						return this.CityTextBox;
					case ToggleType.StateTextBox:
						return this.StateTextBox;
					case ToggleType.ZipTextBox:
						return this.ZipTextBox;
					case ToggleType.CheckBox:
						return this.CheckBox;
					case ToggleType.CustomType:
						return this.CustomControl;
				}
				// Reached only for values outside the declared enum members.
				return null;
			}
		}

		[Description("The type of control to show when a user is allowed to make edits."), Category("_Edit Box"), DefaultValue(ToggleType.TextBox)]
		public virtual ToggleType EditingControlType {
			get {
				return this._EditingControlType;
			}
			set {
				bool forceReset = false;
				// A label with no bindings, for example after the "[Next Available]" text cleared
				// them, forces a rebuild even when the type is unchanged.
				if (this.ReadOnlyText != null && this.ReadOnlyText.DataBindings.Count == 0) forceReset = true;
				if (this._EditingControlType == value && !forceReset) return;
				this._EditingControlType = value;
				if (!ControlTools.DesignMode()) {
					// Clearing first prevents the label from carrying two Text bindings.
					this.ReadOnlyText.DataBindings.Clear();
					Control control = this.EditControl;
					Binding binding;
					// Composite controls are bound through their inner text control, since that
					// inner control holds the typed value.
					if (control is BGLNumber) {
						binding = new Binding("Text", (control as BGLNumber).BMaskedTextBox, "Text");
					} else if (control is BDateTextBoxWithLookup) {
						binding = new Binding("Text", (control as BDateTextBoxWithLookup).DateTextbox, "Text");
					} else if (control is BLookupTextBox) {
						binding = new Binding("Text", (control as BLookupTextBox).EditControl, "Text");
					} else if (control is BLookupMaskedTextBox) {
						binding = new Binding("Text", (control as BLookupMaskedTextBox).EditControl, "Text");
					} else {
						binding = new Binding("Text", control, "Text");
					}
					// With OnPropertyChanged, edits to the label's Text would flow back into the
					// source control; this is why the placeholder paths clear bindings before
					// writing text.
					binding.FormattingEnabled = false;
					binding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
					// NullValue is what the label shows when the bound source yields null, taken
					// from ControlManager for this label.
					binding.NullValue = ControlManager.GetDBNullValue(ReadOnlyText);
					this.ReadOnlyText.DataBindings.Add(binding);
					this.origDataBinding = binding;
				}
				// Without a record view the mode stays 0, and RefreshVisibleControl treats 0 as
				// the editable case.
				BRALANORLibrary.RecordEditMode editMode = 0;
				if (!DesignMode) {
					BRALANORLibrary.RecordManagement.IRecordView recordView = this.RecordView;
					if (recordView != null) editMode = recordView.RecordEditMode;
				}
				RefreshVisibleControl(editMode);
			}
		}

		[Description("If true - the read-only value will be underlined.."), Category("_Edit Box")]
		[DefaultValue(false)]
		public bool Underline {
			get {
				return ReadOnlyText.Underline;
			}
			set {
				ReadOnlyText.Underline = value;
			}
		}

		/// <summary>
		/// Refreshes immediately so the placeholder appears or disappears under the current edit
		/// mode.
		/// </summary>
		[DefaultValue(false)]
		public bool ForceNextAvailable {
			get {
				return this._ForceNextAvailable;
			}
			set {
				if (this._ForceNextAvailable == value) return;
				this._ForceNextAvailable = value;
				BRALANORLibrary.RecordEditMode editMode = 0;
				if (!DesignMode) {
					BRALANORLibrary.RecordManagement.IRecordView recordView = this.RecordView;
					if (recordView != null) editMode = recordView.RecordEditMode;
				}
				RefreshVisibleControl(editMode);
			}
		}

		[Description("Indicates that the control displays the text '[Next Available]' rather than an edit box when in add mode. This is useful for fields that can be auto-generated"), DefaultValue(false)]
		public bool NextAvailable {
			get {
				return _NextAvailable;
			}
			set {
				if (this._NextAvailable == value) return;
				this._NextAvailable = value;
				BRALANORLibrary.RecordEditMode editMode = 0;
				if (!ControlTools.DesignMode()) {
					BRALANORLibrary.RecordManagement.IRecordView recordView = this.RecordView;
					if (recordView != null) editMode = recordView.RecordEditMode;
				}
				RefreshVisibleControl(editMode);
			}
		}

		#endregion

		#region Public Visual Elements
		/// <summary>
		/// Built on first access and added to Controls; the constructor reads this property, so
		/// this child exists from construction on.
		/// </summary>
		public BTextBox TextBox {
			get {
				if (this.textBox == null) {
					this.textBox = new BTextBox();
					this.textBox.BackColor = System.Drawing.SystemColors.Window;
					this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
					this.textBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.textBox.ForeColor = System.Drawing.Color.Maroon;
					this.textBox.Location = new System.Drawing.Point(0, 0);
					this.textBox.Name = "TextBox";
					this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
					this.textBox.Size = new System.Drawing.Size(101, 21);
					this.textBox.TabIndex = 0;
					this.Controls.Add(this.textBox);
				}
				return this.textBox;
			}
		}

		public BMaskedTextBox MaskedTextBox {
			get {
				if (this.maskedTextBox == null) {
					this.maskedTextBox = new BMaskedTextBox();
					this.maskedTextBox.BackColor = System.Drawing.SystemColors.Window;
					this.maskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
					this.maskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.maskedTextBox.ForeColor = System.Drawing.Color.Maroon;
					this.maskedTextBox.Location = new System.Drawing.Point(0, 0);
					this.maskedTextBox.Name = "MaskedTextBox";
					this.maskedTextBox.Size = new System.Drawing.Size(101, 21);
					this.maskedTextBox.SkipLiterals = false;
					this.maskedTextBox.TabIndex = 2;
					this.Controls.Add(this.maskedTextBox);
				}
				return this.maskedTextBox;
			}
		}

		public BMultiMaskedTextBox MultiMaskedTextBox {
			get {
				if (this.multiMaskedTextBox == null) {
					this.multiMaskedTextBox = new BMultiMaskedTextBox();
					this.multiMaskedTextBox.BackColor = System.Drawing.SystemColors.Window;
					this.multiMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
					this.multiMaskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.multiMaskedTextBox.ForeColor = System.Drawing.Color.Maroon;
					this.multiMaskedTextBox.Location = new System.Drawing.Point(0, 0);
					// Empty mask list at creation; masks are expected to be supplied by the
					// caller.
					this.multiMaskedTextBox.MaskList = new string[0];
					this.multiMaskedTextBox.Name = "MultiMaskedTextBox";
					this.multiMaskedTextBox.Size = new System.Drawing.Size(101, 21);
					this.multiMaskedTextBox.SkipLiterals = false;
					this.multiMaskedTextBox.TabIndex = 3;
					this.Controls.Add(this.multiMaskedTextBox);
				}
				return this.multiMaskedTextBox;
			}
		}

		public BNumberBox NumberBox {
			get {
				if (this.numberBox == null) {
					this.numberBox = new BNumberBox();
					this.numberBox.BackColor = System.Drawing.SystemColors.Window;
					this.numberBox.Dock = System.Windows.Forms.DockStyle.Fill;
					this.numberBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.numberBox.ForeColor = System.Drawing.Color.Blue;
					this.numberBox.Location = new System.Drawing.Point(0, 0);
					this.numberBox.Name = "NumberBox";
					this.numberBox.Size = new System.Drawing.Size(101, 21);
					this.numberBox.TabIndex = 4;
					// Starts with Text "0" and Value 0, so a fresh number box is never blank.
					this.numberBox.Text = "0";
					this.numberBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
					this.numberBox.Value = 0D;
					this.Controls.Add(this.numberBox);
				}
				return this.numberBox;
			}
		}

		public BComboBox ComboBox {
			get {
				if (this.comboBox == null) {
					this.comboBox = new BComboBox();
					this.comboBox.Dock = System.Windows.Forms.DockStyle.Fill;
					// DropDownList limits input to the listed items.
					this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
					this.comboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.comboBox.ForeColor = System.Drawing.Color.Green;
					this.comboBox.FormattingEnabled = true;
					this.comboBox.Location = new System.Drawing.Point(0, 0);
					this.comboBox.Name = "ComboBox";
					this.comboBox.Size = new System.Drawing.Size(101, 21);
					this.comboBox.TabIndex = 5;
					this.Controls.Add(this.comboBox);
				}
				return this.comboBox;
			}
		}

		public BGLNumber GLNumber {
			get {
				if (this.gLNumber == null) {
					this.gLNumber = new BGLNumber();
					this.gLNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
					this.gLNumber.Dock = System.Windows.Forms.DockStyle.Fill;
					this.gLNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.gLNumber.Location = new System.Drawing.Point(0, 0);
					this.gLNumber.MinimumSize = new System.Drawing.Size(50, 21);
					this.gLNumber.Name = "GLNumber";
					this.gLNumber.Size = new System.Drawing.Size(101, 21);
					this.gLNumber.TabIndex = 6;
					this.Controls.Add(this.gLNumber);
				}
				return this.gLNumber;
			}
		}

		public BDateTextBoxWithLookup DateTextBoxWithLookup {
			get {
				if (this.dateTextBoxWithLookup == null) {
					this.dateTextBoxWithLookup = new BDateTextBoxWithLookup();
					// No label is linked to the inner control; label linking is handled by this
					// outer control.
					this.dateTextBoxWithLookup.AssociatedLabel = null;
					this.dateTextBoxWithLookup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
					this.dateTextBoxWithLookup.DateLookupButton.BackColor = System.Drawing.Color.WhiteSmoke;
					this.dateTextBoxWithLookup.DateLookupButton.BackColorOverride = System.Drawing.Color.WhiteSmoke;
					this.dateTextBoxWithLookup.DateLookupButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.dateTextBoxWithLookup.DateLookupButton.ForeColor = System.Drawing.Color.Black;
					this.dateTextBoxWithLookup.DateLookupButton.ForeColorOverride = System.Drawing.SystemColors.ControlText;
					this.dateTextBoxWithLookup.DateLookupButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
					this.dateTextBoxWithLookup.DateLookupButton.Location = new System.Drawing.Point(78, -1);
					this.dateTextBoxWithLookup.DateLookupButton.Name = "bDateLookupButton";
					this.dateTextBoxWithLookup.DateLookupButton.ReadOnly = false;
					this.dateTextBoxWithLookup.DateLookupButton.Size = new System.Drawing.Size(24, 21);
					this.dateTextBoxWithLookup.DateLookupButton.TabIndex = 1;
					this.dateTextBoxWithLookup.DateLookupButton.TabStop = false;
					this.dateTextBoxWithLookup.DateLookupButton.UseVisualStyleBackColor = false;
					this.dateTextBoxWithLookup.DateTextbox.BackColor = System.Drawing.SystemColors.Window;
					this.dateTextBoxWithLookup.DateTextbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.dateTextBoxWithLookup.DateTextbox.ForeColor = System.Drawing.Color.Maroon;
					this.dateTextBoxWithLookup.DateTextbox.Location = new System.Drawing.Point(0, 0);
					// Mask of 2+2+4 digit slots separated by slashes, with space as the prompt so
					// unfilled slots show as blanks.
					this.dateTextBoxWithLookup.DateTextbox.Mask = "##/##/####";
					this.dateTextBoxWithLookup.DateTextbox.Name = "bDateTextBox";
					this.dateTextBoxWithLookup.DateTextbox.PromptChar = ' ';
					this.dateTextBoxWithLookup.DateTextbox.Size = new System.Drawing.Size(72, 20);
					this.dateTextBoxWithLookup.DateTextbox.SkipLiterals = false;
					this.dateTextBoxWithLookup.DateTextbox.TabIndex = 0;
					this.dateTextBoxWithLookup.DateTime = null;
					this.dateTextBoxWithLookup.Dock = System.Windows.Forms.DockStyle.Fill;
					this.dateTextBoxWithLookup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.dateTextBoxWithLookup.Location = new System.Drawing.Point(0, 0);
					this.dateTextBoxWithLookup.MinimumSize = new System.Drawing.Size(102, 21);
					this.dateTextBoxWithLookup.Name = "DateTextBoxWithLookup";
					this.dateTextBoxWithLookup.ReadOnly = false;
					this.dateTextBoxWithLookup.Size = new System.Drawing.Size(102, 21);
					this.dateTextBoxWithLookup.TabIndex = 9;
					this.Controls.Add(this.dateTextBoxWithLookup);
				}
				return this.dateTextBoxWithLookup;
			}
		}

		public BLookupTextBox LookupTextBox {
			get {
				if (this.lookupTextBox == null) {
					this.lookupTextBox = new BLookupTextBox();
					this.lookupTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
					this.lookupTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
					this.lookupTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.lookupTextBox.Location = new System.Drawing.Point(0, 0);
					this.lookupTextBox.MinimumSize = new System.Drawing.Size(50, 21);
					this.lookupTextBox.Name = "LookupTextBox";
					this.lookupTextBox.ResultField = null;
					this.lookupTextBox.Size = new System.Drawing.Size(101, 21);
					this.lookupTextBox.TabIndex = 11;
					this.lookupTextBox.TableName = null;
					this.Controls.Add(this.lookupTextBox);
				}
				return this.lookupTextBox;
			}
		}

		public BLinkLabel LinkLabel {
			get {
				if (this.linkLabel == null) {
					this.linkLabel = new BLinkLabel();
					this.linkLabel.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
					this.linkLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
					this.linkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
					this.linkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.linkLabel.ForeColor = System.Drawing.Color.Blue;
					this.linkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
					this.linkLabel.LinkColor = System.Drawing.Color.Green;
					this.linkLabel.Location = new System.Drawing.Point(0, 0);
					this.linkLabel.Name = "LinkLabel";
					this.linkLabel.Size = new System.Drawing.Size(101, 21);
					this.linkLabel.TabIndex = 13;
					this.linkLabel.TabStop = true;
					this.linkLabel.Text = "bLinkLabel1";
					this.linkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					this.Controls.Add(this.linkLabel);
				}
				return this.linkLabel;
			}
		}

		public BLookupMaskedTextBox LookupMaskedTextBox {
			get {
				if (this.lookupMaskedTextBox == null) {
					this.lookupMaskedTextBox = new BLookupMaskedTextBox();
					this.lookupMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
					this.lookupMaskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.lookupMaskedTextBox.InputMask = "";
					this.lookupMaskedTextBox.Location = new System.Drawing.Point(0, 0);
					this.lookupMaskedTextBox.MaskList = new string[0];
					this.lookupMaskedTextBox.MinimumSize = new System.Drawing.Size(50, 21);
					this.lookupMaskedTextBox.Name = "LookupMaskedTextBox";
					this.lookupMaskedTextBox.ResultField = null;
					this.lookupMaskedTextBox.Size = new System.Drawing.Size(101, 21);
					this.lookupMaskedTextBox.TabIndex = 15;
					this.Controls.Add(this.lookupMaskedTextBox);
				}
				return this.lookupMaskedTextBox;
			}
		}

		public BZipTextBox ZipTextBox {
			get {
				if (this.zipTextBox == null) {
					this.zipTextBox = new BZipTextBox();
					this.zipTextBox.BackColor = System.Drawing.SystemColors.Window;
					this.zipTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.zipTextBox.ForeColor = System.Drawing.Color.Maroon;
					this.zipTextBox.Location = new System.Drawing.Point(0, 0);
					// Five digit slots with an optional "-####" ending handled by BZipTextBox.
					this.zipTextBox.Mask = "#####";
					this.zipTextBox.Name = "ZipTextBox";
					this.zipTextBox.OptionalEnding = "-####";
					this.zipTextBox.PromptChar = ' ';
					this.zipTextBox.Size = new System.Drawing.Size(100, 21);
					this.zipTextBox.SkipLiterals = false;
					this.zipTextBox.TabIndex = 19;
					this.Controls.Add(this.zipTextBox);
				}
				return this.zipTextBox;
			}
		}

		public BCityTextBox CityTextBox {
			get {
				if (this.cityTextBox == null) {
					this.cityTextBox = new BCityTextBox();
					this.cityTextBox.BackColor = System.Drawing.SystemColors.Window;
					this.cityTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.cityTextBox.ForeColor = System.Drawing.Color.Maroon;
					this.cityTextBox.Location = new System.Drawing.Point(0, 0);
					// Limits typed input to 25 characters.
					this.cityTextBox.MaxLength = 25;
					this.cityTextBox.Name = "CityTextBox";
					this.cityTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
					this.cityTextBox.Size = new System.Drawing.Size(100, 21);
					this.cityTextBox.TabIndex = 17;
					this.Controls.Add(this.cityTextBox);
				}
				return this.cityTextBox;
			}
		}

		public BStateTextBox StateTextBox {
			get {
				if (this.stateTextBox == null) {
					this.stateTextBox = new BStateTextBox();
					this.stateTextBox.BackColor = System.Drawing.SystemColors.Window;
					this.stateTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.stateTextBox.ForeColor = System.Drawing.Color.Maroon;
					this.stateTextBox.Location = new System.Drawing.Point(0, 0);
					this.stateTextBox.MaxLength = 2;
					this.stateTextBox.Name = "StateTextBox";
					this.stateTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
					this.stateTextBox.Size = new System.Drawing.Size(100, 21);
					this.stateTextBox.TabIndex = 18;
					this.Controls.Add(this.stateTextBox);
				}
				return this.stateTextBox;
			}
		}

		public BCheckBox CheckBox {
			get {
				if (this.checkBox == null) {
					this.checkBox = new BCheckBox();
					// Unlike the other children this one is not docked; AutoSize sizes it to its
					// text.
					this.checkBox.AutoSize = true;
					this.checkBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.checkBox.Location = new System.Drawing.Point(0, 0);
					this.checkBox.Name = "CheckBox";
					this.checkBox.ReadOnly = false;
					this.checkBox.Size = new System.Drawing.Size(73, 17);
					this.checkBox.TabIndex = 45;
					this.checkBox.Text = "CheckBox";
					this.checkBox.UseVisualStyleBackColor = true;
					this.Controls.Add(this.checkBox);
				}
				return this.checkBox;
			}
		}
		#endregion
		#region Private Visual Elements
		/// <summary>
		/// Backing fields for the lazy getters; null until the matching getter is first read.
		/// </summary>
		private BTextBox textBox;

		private BMaskedTextBox maskedTextBox;

		private BMultiMaskedTextBox multiMaskedTextBox;

		private BNumberBox numberBox;

		private BComboBox comboBox;

		private BGLNumber gLNumber;

		private BDateTextBoxWithLookup dateTextBoxWithLookup;

		private BLookupTextBox lookupTextBox;

		private BLinkLabel linkLabel;

		private BLookupMaskedTextBox lookupMaskedTextBox;

		private BZipTextBox zipTextBox;

		private BCityTextBox cityTextBox;

		private BStateTextBox stateTextBox;

		private BCheckBox checkBox;
		#endregion

		#region Constructor
		/// <summary>
		/// Creates the label, binds it to the default TextBox, then leaves only the TextBox visible
		/// until the first refresh.
		/// </summary>
		public BToggleTextBox() {
			#region Add Child Visual Elements
			InitializeComponent();

			if (!ControlTools.DesignMode()) {
				// Matches the binding setup in EditingControlType so that origDataBinding is valid
				// before any type is assigned.
				Binding binding = new Binding("Text", this.TextBox, "Text");
				binding.FormattingEnabled = false;
				binding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
				binding.NullValue = ControlManager.GetDBNullValue(ReadOnlyText);
				ReadOnlyText.DataBindings.Add(binding);
				origDataBinding = binding;
			}

			// Hides the label too; the first RefreshVisibleControl then decides what becomes
			// visible.
			foreach (Control control in Controls) {
				control.Visible = false;
			}
			TextBox.Visible = true;
			#endregion
		}
		#endregion

		#region Private Protected Public Methods
		/// <summary>
		/// Keeps the associated label's Enabled state in step and asks a BLabel to repaint.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e) {
			base.OnEnabledChanged(e);
			if (this._AssociatedLabel != null) {
				this._AssociatedLabel.Enabled = this.Enabled;
				if (this._AssociatedLabel is BLabel) {
					(this._AssociatedLabel as BLabel).PaintControl();
				}
			}
		}

		/// <summary>
		/// Every invalidate retries the subscription, so the control starts following the record
		/// view as soon as one is reachable.
		/// </summary>
		protected override void OnInvalidated(InvalidateEventArgs e) {
			SubscribeToEventModeChanged();
			base.OnInvalidated(e);
		}

		/// <summary>
		/// In design mode only the edit control is shown, following this control's visibility.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e) {
			base.OnVisibleChanged(e);
			if (ControlTools.DesignMode()) {
				if (EditControl != null) EditControl.Visible = this.Visible;
				this.ReadOnlyText.Visible = false;
				return;
			}
			// A call nested inside this method returns here, after base.OnVisibleChanged has run,
			// so VisibleChanged handlers still see the transient changes.
			if (inVisibilityChanging) return;

			// NOTE: This is to ensure that if this is run from another procedure, it won't
			// step in and double run this.
			inVisibilityChanging = true;
			SubscribeToEventModeChanged();
			// Mode 0 is used when no record view is found, which selects the editable branch.
			BRALANORLibrary.RecordEditMode editMode = 0;
			BRALANORLibrary.RecordManagement.IRecordView recordView = this.RecordView;
			if (recordView != null) editMode = recordView.RecordEditMode;
			RefreshVisibleControl(editMode);
			// On a visible-to-hidden transition the control is briefly shown, its edit control
			// shown then hidden and disabled, RequiredField cleared when ValidateField is on, and
			// the control hidden again, all with painting frozen.
			if ((this.Visible == false) && (wasVisible)) {
				FreezePainting(true);
				this.Visible = true;
				this.EditControl.Visible = true;
				this.EditControl.Visible = false;
				this.EditControl.Enabled = false;
				if (this.ValidateField) this.RequiredField = false;
				this.Visible = false;
				FreezePainting(false);
			}
			// Records the state for the next call's transition test.
			if (this.Visible) {
				wasVisible = true;
			} else {
				wasVisible = false;
			}
			// NOTE: This is critical to avoid stack overflow.
			inVisibilityChanging = false;
		}

		/// <summary>
		/// Docks the current edit control to fill; evaluating EditControl can create it here.
		/// </summary>
		protected override void OnCreateControl() {
			base.OnCreateControl();
			if (EditControl != null) EditControl.Dock = DockStyle.Fill;
			SubscribeToEventModeChanged();
		}

		/// <summary>
		/// Shows the placeholder unconditionally, without checking ManualToggle or the edit mode.
		/// </summary>
		public void ShowNextAvailableText() {
			if (this.EditControl != null) {
				this.EditControl.Visible = false;
				this.EditControl.Enabled = false;
			}
			// Bindings are cleared before the text is set so that the placeholder is not written
			// back into the edit control through the OnPropertyChanged binding.
			this.ReadOnlyText.DataBindings.Clear();
			this.ReadOnlyText.Text = "[Next Available]";
			this.ReadOnlyText.TextAlign = ContentAlignment.MiddleLeft;
			this.ReadOnlyText.Visible = true;
			// RequiredField is cleared only when ValidateField is on.
			if (ValidateField) RequiredField = false;
		}

		/// <summary>
		/// Manual counterpart of RefreshVisibleControl; it does nothing unless ManualToggle is
		/// true, apart from the design-mode path.
		/// </summary>
		public void ShowReadOnlyControl(bool showReadOnly) {
			if (ControlTools.DesignMode()) {
				if (EditControl != null) EditControl.Visible = this.Visible;
				this.ReadOnlyText.Visible = false;
				return;
			}
			if (!ManualToggle) return;
			base.FreezePainting(true);
			// Every child, including the label, is hidden and disabled first, so exactly one is
			// enabled again below.
			foreach (Control control in this.Controls) {
				control.Visible = false;
				control.Enabled = false;
			}
			// Number boxes are shown right-aligned in read-only form unless
			// ForceLeftAlignNumberbox is set; every other type is left-aligned.
			if (showReadOnly) {
				this.TabStop = false;
				if (this.EditingControlType == ToggleType.NumberBox && !this.ForceLeftAlignNumberbox) {
					this.ReadOnlyText.TextAlign = ContentAlignment.MiddleRight;
				} else {
					this.ReadOnlyText.TextAlign = ContentAlignment.MiddleLeft;
				}
				this.ReadOnlyText.Visible = true;
				this.ReadOnlyText.Enabled = true;
				// Restores the saved binding if a placeholder display removed it, then refreshes
				// the label's bound value.
				if (origDataBinding != null && this.ReadOnlyText.DataBindings.Count == 0) this.ReadOnlyText.DataBindings.Add(origDataBinding);
				ControlTools.RefreshBindingValues(this.ReadOnlyText);
			} else {
				this.TabStop = true;
				Control control = EditControl;
				control.Visible = true;
				control.Enabled = true;
				this.ReadOnlyText.Visible = false;
				ControlTools.RefreshBindingValues(control);
			}
			base.FreezePainting(false);
			if (this._AssociatedLabel != null) {
				this._AssociatedLabel.Invalidate();
			}
		}
		#endregion
		#region Private Protected Public Events
		/// <summary>
		/// Hooks the record view's mode-change event once a view is reachable, and refreshes the
		/// display for that view's current mode.
		/// </summary>
		private void SubscribeToEventModeChanged() {
			if (ControlTools.DesignMode()) return;
			if (!this.subscribedToEvents) {
				BRALANORLibrary.RecordManagement.IRecordView recordView = this.RecordView;
				BRALANORLibrary.RecordEditMode editMode = 0;
				if (recordView != null) {
					// Removing before adding keeps the handler from being attached twice to the
					// same view.
					recordView.RecordEditModeChanged -= new MelveTor.Data.RecordEditModeChangedEvent(recordView_RecordEditModeChanged);
					recordView.RecordEditModeChanged += new MelveTor.Data.RecordEditModeChangedEvent(recordView_RecordEditModeChanged);
					editMode = recordView.RecordEditMode;
					this.subscribedToEvents = true;
					// Runs once, when the view is found. Without a view, OnVisibleChanged refreshes
					// with mode 0 whenever the control is shown, so a repaint leaves the focus alone.
					RefreshVisibleControl(editMode);
				}
			}
		}

		/// <summary>
		/// Chooses among the edit control, the read-only label and the placeholder; for example,
		/// NextAvailable true with mode 0 goes to the placeholder, and NextAvailable true with a
		/// non-zero mode shows the label unless ForceNextAvailable is set.
		/// </summary>
		private void RefreshVisibleControl(BRALANORLibrary.RecordEditMode editMode) {
			if (ControlTools.DesignMode()) {
				if (this.EditControl != null) this.EditControl.Visible = this.Visible;
				this.ReadOnlyText.Visible = false;
				return;
			}
			// Manual mode owns visibility, so automatic refreshes leave it alone.
			if (ManualToggle) return;
			foreach (Control control in this.Controls) {
				control.Visible = false;
				control.Enabled = false;
			}
			// A hidden control leaves every child hidden and disabled.
			if (!this.Visible) return;
			// Editable case: the edit control gets focus and its bound values are refreshed.
			if (editMode == 0 && !NextAvailable) {
				this.TabStop = true;
				Control control = this.EditControl;
				control.Visible = true;
				control.Enabled = true;
				ControlTools.RefreshBindingValues(control);
				if (ValidateField) this.RequiredField = true;
				control.Select();
				control.Focus();
			} else if (!NextAvailable || (editMode != 0 && !ForceNextAvailable)) {
				this.TabStop = false;
				if (EditingControlType == ToggleType.NumberBox && !ForceLeftAlignNumberbox)
				{
					ReadOnlyText.TextAlign = ContentAlignment.MiddleRight;
				}
				else
				{
					ReadOnlyText.TextAlign = ContentAlignment.MiddleLeft;
				}
				ReadOnlyText.Visible = true;
				ReadOnlyText.Enabled = true;
				if (origDataBinding != null && ReadOnlyText.DataBindings.Count == 0) ReadOnlyText.DataBindings.Add(origDataBinding);
				ControlTools.RefreshBindingValues(ReadOnlyText);
				// Cleared here whatever ValidateField is, unlike the placeholder branch.
				this.RequiredField = false;
			} else {
				// Placeholder case, reached when NextAvailable is set and either the mode is 0 or
				// ForceNextAvailable is on; bindings are cleared first so the text is not pushed
				// into the edit control.
				this.ReadOnlyText.DataBindings.Clear();
				this.ReadOnlyText.Text = "[Next Available]";
				this.ReadOnlyText.TextAlign = ContentAlignment.MiddleLeft;
				this.ReadOnlyText.Visible = true;
				this.ReadOnlyText.Enabled = true;
				if (ValidateField) RequiredField = false;
				this.TabStop = false;
			}
		}

		/// <summary>
		/// Filters mode changes so that only transitions that change what is shown trigger a
		/// refresh.
		/// </summary>
		private void recordView_RecordEditModeChanged(MelveTor.RecordEditMode editMode) {
			// Label already showing and staying read-only: only the binding is restored, with no
			// refresh.
			if (this.ReadOnlyText.Visible && editMode != 0 && !ForceNextAvailable) {
				if (this.origDataBinding != null && this.ReadOnlyText.DataBindings.Count == 0) this.ReadOnlyText.DataBindings.Add(this.origDataBinding);
				return;
			} else if (!this.ReadOnlyText.Visible && editMode != BRALANORLibrary.RecordEditMode.Add && editMode != BRALANORLibrary.RecordEditMode.DuplicatingRecord) {
				return;
			}
			this.RefreshVisibleControl(editMode);
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Lazily created children live in Controls and are disposed with them by the base
		/// Control.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Initialize Visual Elements
		/// <summary>
		/// Builds only the read-only label; UseMnemonic false makes an ampersand in the bound text
		/// show as a literal character.
		/// </summary>
		private void InitializeComponent() {
			this.ReadOnlyText = new LanbeLia.Controls.Common.BReadOnlyField();
			this.SuspendLayout();
			// 
			// ReadOnlyText
			// 
			this.ReadOnlyText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.ReadOnlyText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ReadOnlyText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ReadOnlyText.ForeColor = System.Drawing.Color.Navy;
			this.ReadOnlyText.Location = new System.Drawing.Point(0, 0);
			this.ReadOnlyText.Name = "ReadOnlyText";
			this.ReadOnlyText.Size = new System.Drawing.Size(101, 21);
			this.ReadOnlyText.TabIndex = 1;
			this.ReadOnlyText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ReadOnlyText.UseMnemonic = false;
			// 
			// BToggleTextBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.Controls.Add(this.ReadOnlyText);
			this.Name = "BToggleTextBox";
			this.Size = new System.Drawing.Size(101, 21);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
