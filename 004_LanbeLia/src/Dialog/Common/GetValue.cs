/*
 * Shows a prompt label and one editor control, then returns the value the user entered. The editor
 * comes from ControlManager (built from a data type, a mask or a mask list) or is passed in by the
 * caller, and is placed into panel1 only when the form loads. Every public constructor chains to
 * the private one, which builds the designer layout and hooks CommitControlData. In quick mode,
 * committing a changed value closes the dialog with OK and Escape cancels it; otherwise the OK and
 * Cancel buttons close it after leaving edit mode.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using MelveTor.Tools;
using LanbeLia.Settings;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;
using LanbeLia.Dialog.Base;
using static LanbeLia.Settings.ApplicationGlobal;

namespace LanbeLia.Dialog.Common {
  public class GetValue :BRALANORForm {
    private Control valueControl;
    /// <summary>
    /// Null means the caller never set QuickMode, so the getter falls back to the application-wide
    /// default.
    /// </summary>
    private bool? _QuickMode;
    /// <summary>
    /// Last value assigned through Value; OnShown writes it to the control again for combo boxes.
    /// </summary>
    private object _Value;
    private char _PasswordChar;
    private string enterValueText =string.Empty;
    /// <summary>
    /// When true, a quick-mode commit closes the dialog only if the value differs from the previous
    /// one.
    /// </summary>
    private bool _QuickModeRequiresChangedValue =true;

    private IContainer components;
    private BLabel labelEnterValueText;
    private BPanel panel1;
    private OkCancel okCancel1;
    private BevelLine bevelLine1;
    private BDateLookupButton btnDateLookup;

    #region Properties
    public Control ValueControl {
      get {
        return valueControl;
      }
    }

    public bool QuickMode {
      get {
        return _QuickMode ?? ApplicationGlobal.ApplicationConstants.GetValueDefaultQuickMode;
      }
      set {
        if (_QuickMode == value)
          return;
        _QuickMode =new bool?(value);
      }
    }

    public bool QuickModeRequiresChangedValue {
      get {
        return _QuickModeRequiresChangedValue;
      }
      set {
        if (_QuickModeRequiresChangedValue == value)
          return;
        _QuickModeRequiresChangedValue =value;
      }
    }

    public string TitleText {
      get {
        return Text;
      }
      set {
        if (Text != value)
          Text =value;
      }
    }

    public object Value {
      get {
        // Reads live from the control, so edits the user made are returned, not the stored _Value.
        return ControlManager.GetValue(valueControl);
      }
      set {
        // Objects compare by reference here, so a newly boxed number equal to the stored one is
        // still written.
        if (value == _Value)
          return;
        ControlManager.SetValue(valueControl, value);
        _Value =value;
      }
    }

    public char PasswordChar {
      get {
        return _PasswordChar;
      }
      set {
        _PasswordChar =value;
        // Exact type match: a subclass of BTextBox does not get the char, though it is still
        // stored.
        if (valueControl.GetType() == typeof (BTextBox))
          (valueControl as BTextBox).PasswordChar =_PasswordChar;
      }
    }

    public int MaxLength {
      get {
        // -1 means the control is not exactly a BTextBox; the setter then does nothing.
        if (valueControl.GetType() == typeof (BTextBox))
          return (valueControl as BTextBox).MaxLength;
        else
          return -1;
      }
      set {
        if (valueControl.GetType() != typeof (BTextBox))
          return;
        (valueControl as BTextBox).MaxLength =value;
      }
    }

    public int NumDecimalPlaces {
      get {
        if(valueControl.GetType() == typeof (BNumberBox))
          return (valueControl as BNumberBox).DecimalPlaces;
        else
          return -1;
      }
      set {
        if (valueControl.GetType() != typeof (BNumberBox))
          return;
        (valueControl as BNumberBox).DecimalPlaces =value;
      }
    }
    #endregion


    private GetValue() {
      InitializeComponent();
      CommitControlData += new CommitControlDataEvent(GetValue_CommitControlData);    
    }

    /// <summary>
    /// The chained constructor first builds a control from dataType, sizes the dialog and sets up
    /// the date button, and only then is that control replaced by controlToUse.
    /// </summary>
    public GetValue(string enterValueText, Control controlToUse, Type dataType): this(enterValueText, dataType) {
      this.valueControl =controlToUse;
    }
    
    public GetValue(string enterValueText, Type dataType): this() {
      this.enterValueText =enterValueText;

      // The label auto-sizes, so long text makes it taller; e.g. growing from 13 to 26 px adds 13
      // px to the form and moves panel1 down 13 px.
      int previousLabelHeight =labelEnterValueText.Height;
      this.labelEnterValueText.Text =enterValueText;
      this.valueControl =ControlManager.GetControl(dataType);
      this.valueControl.Name ="controlValue";

      if (this.labelEnterValueText.Height > previousLabelHeight) {
        Height +=labelEnterValueText.Height - previousLabelHeight;
        this.panel1.Location =new Point(panel1.Location.X, panel1.Location.Y +(labelEnterValueText.Height -previousLabelHeight));
      }
      this.ResizeDialog();

      // A DateTime editor is cast to BDateTextBox and narrowed to 74 scaled pixels (111 at factor
      // 1.5). It also comes before the lookup button in tab order.
      if (dataType == typeof (DateTime)) {
        this.btnDateLookup.TabIndex =1;
        this.valueControl.TabIndex =0;
        this.btnDateLookup.ResultControl =(valueControl as BDateTextBox);
        this.btnDateLookup.Visible =true;
        this.valueControl.Size =new Size((int) (74f *ApplicationGlobal.ApplicationConstants.GuiScaleFactor), valueControl.Size.Height);
      } else {
        this.btnDateLookup.ResultControl =null;
        this.btnDateLookup.Visible =false;
      }
    }

    /// <summary>
    /// Relies on typeof(double) producing a BNumberBox; otherwise the as-cast gives null and the
    /// assignments throw.
    /// </summary>
    public GetValue(string enterValueText, double minimumValue, double maximumValue): this(enterValueText, typeof (double)) {
      (valueControl as BNumberBox).Minimum =minimumValue;
      (valueControl as BNumberBox).Maximum =maximumValue;
    }

    public GetValue(string enterValueText, DataColumn column): this(enterValueText, column.DataType) {
      // DataColumn.MaxLength is -1 when unlimited, so only a positive limit is copied; any TextBox
      // subclass qualifies.
      if (valueControl is TextBox &&column.MaxLength > 0)
        (valueControl as TextBox).MaxLength =column.MaxLength;
    }

    public GetValue(string enterValueText, Type dataType, int maxLength): this(enterValueText, dataType) {
      if (valueControl.GetType() != typeof (BTextBox))
        return;
      (valueControl as BTextBox).MaxLength =maxLength;
    }
    public GetValue(string enterValueText, Type dataType, char passwordChar): this(enterValueText, dataType) {
      this.PasswordChar =passwordChar;
    }
    /// <summary>
    /// Unlike the typed constructor, this one makes no label-height adjustment.
    /// </summary>
    public GetValue(string enterValueText, string mask): this() {
      this.enterValueText = enterValueText;
      this.labelEnterValueText.Text = enterValueText;
      this.valueControl = ControlManager.GetControl(mask);
      this.valueControl.Name = "controlValue";
      this.btnDateLookup.ResultControl = null;
      this.btnDateLookup.Visible = false;
      this.ResizeDialog();
    }

    public GetValue(string enterValueText, string[] maskList): this() {
      this.enterValueText = enterValueText;
      this.labelEnterValueText.Text = enterValueText;
      this.valueControl = ControlManager.GetControl(maskList);
      this.valueControl.Name = "controlValue";
      this.btnDateLookup.ResultControl = null;
      this.btnDateLookup.Visible = false;
      this.ResizeDialog();
    }

    protected override void OnShown(EventArgs e) {

      base.OnShown(e);

      if (valueControl.GetType() == typeof (BComboBox)) {
//Hack to handle problem with combo sizing control after autocomplete.
        ControlManager.SetValue(valueControl, _Value);
      }
    }

    protected override void OnLoad(EventArgs e) {
      // Non-date editors enlarge panel1 and the form to fit before docking; a date box keeps its
      // own size so the lookup button fits beside it.
      if (valueControl.GetType() != typeof (BDateTextBox)) {
        if (valueControl.Height > panel1.Height) {
          int extraHeight =valueControl.Height - panel1.Height;
          panel1.Height =valueControl.Height;
          Height +=extraHeight;
        }
        if (valueControl.Width > panel1.Width) {
          int extraWidth =valueControl.Width - panel1.Width;
          panel1.Width =valueControl.Width;
          Width +=extraWidth;
        }
        if (valueControl.GetType() != typeof (BPanel))
          valueControl.Dock =DockStyle.Fill;
      }
      // The control is added before base.OnLoad so that Load handlers already see it.
      panel1.Controls.Add(valueControl);
      base.OnLoad(e);

      // Scaling runs after base.OnLoad. With factor 1.5, a panel of 26 px becomes 39 and a control
      // of 20 px becomes 30, so the control moves down (39-30)/2 = 4 px to stay centred.
      panel1.Height =(int) (panel1.Height *ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
      valueControl.Height =(int) (valueControl.Height *ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
      valueControl.Location =new Point(valueControl.Location.X, valueControl.Location.Y +(panel1.Height - valueControl.Height) / 2);
      if (valueControl is BDateTextBox) {
        if ((valueControl as BDateTextBox).HideDay || (valueControl as BDateTextBox).HideDayAndMonth)
          btnDateLookup.Visible =false;
        // Puts the button 6 px right of the date box, centred vertically on it.
        btnDateLookup.Location =new Point(valueControl.Size.Width + 6, valueControl.Location.Y -(btnDateLookup.Height - valueControl.Height) / 2);
        if (btnDateLookup.ResultControl != null &&(!btnDateLookup.ResultControl.Equals(valueControl)))
          btnDateLookup.ResultControl =(valueControl as BDateTextBox);
      }
      // Quick mode starts editing at once and selects the whole content on the first focus only.
      if (QuickMode) {
        SetEditMode(true);
        if (valueControl is BTextBox) {
            (valueControl as BTextBox).AfterGotFocus += new EventHandler(valueControl_GotFocus);
        } else {
            valueControl.GotFocus += new EventHandler(valueControl_GotFocus);
        }
      }
    }

    protected override void OnKeyDown(KeyEventArgs e) {
      base.OnKeyDown(e);
      // Escape cancels only in quick mode; otherwise the key is left to the base form.
      if (!QuickMode ||e.KeyCode != Keys.Escape)
        return;
      DialogResult =DialogResult.Cancel;
    }

    private void GetValue_CommitControlData(object previousValue, Control control, CancelEventArgs e) {
      object obj =ControlManager.GetValue(control);
      // Closes with OK only in quick mode, and, when a changed value is required, only if
      // DataTools finds it differs from previousValue.
      if (!QuickMode || QuickModeRequiresChangedValue &&DataTools.AreEqual(previousValue, ControlManager.GetValue(control)))
        return;
      DialogResult =DialogResult.OK;
      Close();
    }

    private void valueControl_GotFocus(object sender, EventArgs e) {
      Type type =valueControl.GetType();
      // Reflection lets any control type that has SelectionStart or SelectAll take part; other
      // controls are skipped quietly.
      PropertyInfo property =type.GetProperty("SelectionStart");
      if(property !=null)
        property.SetValue(valueControl, 0, null);

      // The handler unhooks itself, so later focus changes keep the caret where the user put it.
      if (valueControl is BTextBox) {
        (valueControl as BTextBox).AfterGotFocus -= new EventHandler(valueControl_GotFocus);
      } else {
        valueControl.GotFocus -= new EventHandler(valueControl_GotFocus);
      }

      MethodInfo method =type.GetMethod("SelectAll");
      if (method ==null)
        return;
      method.Invoke(valueControl, null);
    }

    private void okCancel1_CancelClicked(object sender, EventArgs e) {
      // Edit mode is left before closing so the control finishes its editing state.
      SetEditMode(false);
      DialogResult =DialogResult.Cancel;
      Close();
    }

    private void okCancel1_OkClicked(object sender, EventArgs e) {
      SetEditMode(false);
      DialogResult =DialogResult.OK;
      Close();
    }
    
    /// <summary>
    /// Works only on a BTextBox editor. Example: a 20 px box with numLines 3 becomes 60 px, so
    /// panel1 and the form grow 40 px; the form's width grows by as much as the panel's. Math.Max
    /// keeps at least one line's height when numLines is below 1.
    /// </summary>
    public void SetTextEntrySize(int numLines, int textboxWidth) {
      if (!(valueControl is BTextBox))
        return;
      BTextBox btextBox =valueControl as BTextBox;
      if (numLines > 1) {
        btextBox.Multiline =true;
        btextBox.WordWrap =true;
      } else {
        btextBox.Multiline =false;
        btextBox.WordWrap =false;
      }
      int width =btextBox.Width;
      int height =btextBox.Height;
      btextBox.Size =new Size(textboxWidth, Math.Max(height, height *numLines));
      int previousPanelWidth =panel1.Width;
      this.panel1.Height +=btextBox.Height - height;
      this.panel1.Width +=btextBox.Width - width;
      this.Height +=btextBox.Height - height;
      this.Width +=panel1.Width - previousPanelWidth;
      this.ResizeDialog();
    }

    private void SetEditMode(bool editModeValue) {
      // The control is selected even when it has no EditMode property.
      valueControl.Select();
      Type type =valueControl.GetType();
      PropertyInfo property =type.GetProperty("EditMode");
      if (property ==null)
        return;
      property.SetValue(valueControl, editModeValue, null);
    }

    private void ResizeDialog() {
      // Only ever widens, so the label fits with a 6 px right margin; it never shrinks the form.
      this.Width =Math.Max(labelEnterValueText.Location.X + labelEnterValueText.Width +6, Width);
    }

    protected override void Dispose(bool disposing) {
      if (disposing &&components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.labelEnterValueText =new BLabel();
      this.panel1 =new BPanel();
      this.btnDateLookup =new BDateLookupButton();
      this.okCancel1 =new OkCancel();
      this.bevelLine1 =new BevelLine();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelEnterValueText
      // 
      this.labelEnterValueText.AutoSize =true;
      this.labelEnterValueText.BackColor =Color.FromArgb(232, 232, 232);
      this.labelEnterValueText.FlatStyle =FlatStyle.System;
      this.labelEnterValueText.Font =new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.labelEnterValueText.ForeColor =SystemColors.ControlText;
      this.labelEnterValueText.Location =new Point(13, 13);
      this.labelEnterValueText.Name ="labelEnterValueText";
      this.labelEnterValueText.Size =new Size(143, 13);
      this.labelEnterValueText.TabIndex =0;
      this.labelEnterValueText.Text ="Enter Value for '[field name]'";
      // 
      // panel1
      // 
      this.panel1.BackColor =Color.FromArgb(232, 232, 232);
      this.panel1.Controls.Add(this.btnDateLookup);
      this.panel1.Location =new Point(16, 39);
      this.panel1.Name ="panel1";
      this.panel1.Size =new Size(219, 26);
      this.panel1.TabIndex =1;
      // 
      // btnDateLookup
      // 
      this.btnDateLookup.BackColor =Color.WhiteSmoke;
      this.btnDateLookup.BackColorOverride =Color.WhiteSmoke;
      this.btnDateLookup.Font =new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.btnDateLookup.ForeColor =Color.Black;
      this.btnDateLookup.ForeColorOverride =SystemColors.ControlText;
      this.btnDateLookup.ImageAlign =ContentAlignment.MiddleLeft;
      this.btnDateLookup.Location =new Point(179, 0);
      this.btnDateLookup.Name ="btnDateLookup";
      this.btnDateLookup.ReadOnly =false;
      this.btnDateLookup.Size =new Size(24, 22);
      this.btnDateLookup.TabIndex =0;
      this.btnDateLookup.TabStop =false;
      this.btnDateLookup.UseVisualStyleBackColor =false;
      // 
      // okCancel1
      // 
      this.okCancel1.Anchor =AnchorStyles.Bottom | AnchorStyles.Right;
      this.okCancel1.BackColor =Color.FromArgb(232, 232, 232);
      this.okCancel1.ButtonColor =Color.WhiteSmoke;
      this.okCancel1.CancelButtonText ="&Cancel";
      this.okCancel1.CanceledEnabled =true;
      this.okCancel1.Font =new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.okCancel1.HorizontalAlignment =ButtonAlignment.Right;
      this.okCancel1.Location =new Point(123, 83);
      this.okCancel1.MaximumSize =new Size(0, 30);
      this.okCancel1.MinimumSize =new Size(176, 30);
      this.okCancel1.Name ="okCancel1";
      this.okCancel1.OkButtonText ="&OK";
      this.okCancel1.OkEnabled =true;
      this.okCancel1.ShowCancel =true;
      this.okCancel1.ShowOk =true;
      this.okCancel1.Size =new Size(176, 30);
      this.okCancel1.TabIndex =3;
      this.okCancel1.OkClicked +=new EventHandler(okCancel1_OkClicked);
      this.okCancel1.CancelClicked +=new EventHandler(okCancel1_CancelClicked);
      // 
      // bevelLine1
      // 
      this.bevelLine1.Anchor =AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.bevelLine1.Angle =90;
      this.bevelLine1.Location =new Point(16, 75);
      this.bevelLine1.Name ="bevelLine1";
      this.bevelLine1.Size =new Size(283, 2);
      this.bevelLine1.TabIndex =2;
      this.bevelLine1.TabStop =false;
      // 
      // GetValue
      // 
      this.AutoScaleDimensions =new SizeF(6f, 13f);
      this.ClientSize =new Size(311, 125);
      this.ControlBox =false;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.bevelLine1);
      this.Controls.Add(this.okCancel1);
      this.Controls.Add(this.labelEnterValueText);
      this.Name ="GetValue";
      this.SizeGripStyle =SizeGripStyle.Hide;
      this.Text ="Enter Value";
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
