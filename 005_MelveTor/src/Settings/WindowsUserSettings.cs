/*
 * Holds per-user window layout settings: the widths of two tree views, the size, position and
 * maximized state of the main, report, attachment, help-video and calc-expression-editor windows,
 * a last hardware warning date and a memory-flush flag. Each value lives in a protected field with
 * a starting default and is exposed through a public property whose setter stores a changed value.
 * The XmlRoot attribute and the public read/write properties fit the object for XmlSerializer.
 * Copy builds a new instance carrying the same file location and then lets FillCopy transfer every
 * other field, while GetDataTable flattens all public properties into a one-row DataTable through
 * reflection.
 */
namespace MelveTor.Settings {

    /// <summary>
    /// The root element is placed in the XML namespace "BaseSetting", so XmlSerializer only accepts
    /// a file for this type if its root element uses that same namespace.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "BaseSetting")]
    public class WindowsUserSettings : MelveTor.Interfaces.ICopyable<MelveTor.Settings.WindowsUserSettings>, MelveTor.Interfaces.IPersistent, System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Starts at 191, the same default as _DoInspectionTreeViewWidth, so both tree views begin
        /// at equal width.
        /// </summary>
        protected int _TreeViewWidth = 191;
        protected int _DoInspectionTreeViewWidth = 191;
        /// <summary>
        /// The main window starts maximized, as do the report window and the expression editor
        /// below, while the attachment and help-video windows start not maximized.
        /// </summary>
        protected bool _WindowPosMaximized = true;
        /// <summary>
        /// -1 is the starting value of every position and size field here; neither the fields nor
        /// the setters check ranges, so any int, negative or large, is stored as given.
        /// </summary>
        protected int _WindowPosWidth = -1;
        protected int _WindowPosHeight = -1;
        protected int _WindowPosX = -1;
        protected int _WindowPosY = -1;
        protected bool _ReportWindowPosMaximized = true;
        protected int _ReportWindowPosWidth = -1;
        protected int _ReportWindowPosHeight = -1;
        protected int _ReportWindowPosX = -1;
        protected int _ReportWindowPosY = -1;
        /// <summary>
        /// Starts at 2; this class gives the number no meaning and only stores, exposes and copies
        /// it.
        /// </summary>
        protected int _AttachmentWindowSizeMode = 2;
        protected bool _AttachmentWindowPosMaximized = false;
        protected int _AttachmentWindowPosWidth = -1;
        protected int _AttachmentWindowPosHeight = -1;
        protected int _AttachmentWindowPosX = -1;
        protected int _AttachmentWindowPosY = -1;
        protected bool _HelpVideoWindowPosMaximized = false;
        protected int _HelpVideoWindowPosWidth = -1;
        protected int _HelpVideoWindowPosHeight = -1;
        protected int _HelpVideoWindowPosX = -1;
        protected int _HelpVideoWindowPosY = -1;

        /// <summary>
        /// Like the main and report windows, the expression editor group starts maximized with -1
        /// for size and position.
        /// </summary>
        protected bool _CalcExpressionEditorPosMaximized = true;
        protected int _CalcExpressionEditorPosWidth = -1;
        protected int _CalcExpressionEditorPosHeight = -1;
        protected int _CalcExpressionEditorPosX = -1;
        protected int _CalcExpressionEditorPosY = -1;

        /// <summary>
        /// Never initialised here, so a new instance holds the default DateTime value until a
        /// caller or deserialization assigns one.
        /// </summary>
        protected System.DateTime _LastHardwareWarningDate;

        /// <summary>
        /// Starts false and is only stored, exposed and copied by this class.
        /// </summary>
        protected bool _UseMemoryFlush = false;


        /// <summary>
        /// Written by XmlSerializer as a DateTime element; the setter returns early when the
        /// incoming value equals the stored one.
        /// </summary>
        public System.DateTime LastHardwareWarningDate {
            get {
                return _LastHardwareWarningDate;
            }
            // for serialization purpose only
            set {
                // Comparing first turns re-assignment of the same value into a no-op; in either
                // case no PropertyChanged event is raised by the setter.
                if ((_LastHardwareWarningDate == value)) {
                    return;
                }
                _LastHardwareWarningDate = value;
            }
        }

        /// <summary>
        /// Written as a Boolean element; the setter is a plain compare-then-store with no side
        /// effects.
        /// </summary>
        public bool UseMemoryFlush {
            get {
                return _UseMemoryFlush;
            }
            // for serialization purpose only
            set {
                if ((_UseMemoryFlush == value)) {
                    return;
                }

                _UseMemoryFlush = value;

            }
        }
        /// <summary>
        /// Width of the left tree view used for general navigation.
        /// </summary>
        public int TreeViewWidth {
            get {
                return _TreeViewWidth;
            }
            // for serialization purpose only
            set {
                // Same early-return pattern as every setter in this class: no validation, no
                // notification, only the store when the value differs.
                if ((_TreeViewWidth == value)) {
                    return;
                }
                _TreeViewWidth = value;
            }
        }
        /// <summary>
        /// Kept apart from TreeViewWidth, so the two widths are saved, restored and copied
        /// independently.
        /// </summary>
        public int DoInspectionTreeViewWidth {
            get {
                return _DoInspectionTreeViewWidth;
            }
            // for serialization purpose only
            set {
                if ((_DoInspectionTreeViewWidth == value)) {
                    return;
                }
                _DoInspectionTreeViewWidth = value;
            }
        }


        /// <summary>
        /// Each window has its own group: a maximized flag plus width, height, X and Y, each a
        /// separate property so XmlSerializer writes each as its own element.
        /// </summary>
        public bool WindowPosMaximized {
            get {
                return _WindowPosMaximized;
            }
            // for serialization purpose only
            set {
                if ((_WindowPosMaximized == value)) {
                    return;
                }
                _WindowPosMaximized = value;
            }
        }

        public int WindowPosWidth {
            get {
                return _WindowPosWidth;
            }
            // for serialization purpose only
            set {
                if ((_WindowPosWidth == value)) {
                    return;
                }
                _WindowPosWidth = value;
            }
        }
        public int WindowPosHeight {
            get {
                return _WindowPosHeight;
            }
            // for serialization purpose only
            set {
                if ((_WindowPosHeight == value)) {
                    return;
                }
                _WindowPosHeight = value;
            }
        }
        public int WindowPosX {
            get {
                return _WindowPosX;
            }
            // for serialization purpose only
            set {
                if ((_WindowPosX == value)) {
                    return;
                }
                _WindowPosX = value;
            }
        }
        public int WindowPosY {
            get {
                return _WindowPosY;
            }
            // for serialization purpose only
            set {
                if ((_WindowPosY == value)) {
                    return;
                }
                _WindowPosY = value;
            }
        }
        /// <summary>
        /// Report window group, shaped like the main window group and with the same defaults.
        /// </summary>
        public bool ReportWindowPosMaximized {
            get {
                return _ReportWindowPosMaximized;
            }
            // for serialization purpose only
            set {
                if ((_ReportWindowPosMaximized == value)) {
                    return;
                }
                _ReportWindowPosMaximized = value;
            }
        }
        public int ReportWindowPosWidth {
            get {
                return _ReportWindowPosWidth;
            }
            // for serialization purpose only
            set {
                if ((_ReportWindowPosWidth == value)) {
                    return;
                }
                _ReportWindowPosWidth = value;
            }
        }
        public int ReportWindowPosHeight {
            get {
                return _ReportWindowPosHeight;
            }
            // for serialization purpose only
            set {
                if ((_ReportWindowPosHeight == value)) {
                    return;
                }
                _ReportWindowPosHeight = value;
            }
        }
        public int ReportWindowPosX {
            get {
                return _ReportWindowPosX;
            }
            // for serialization purpose only
            set {
                if ((_ReportWindowPosX == value)) {
                    return;
                }
                _ReportWindowPosX = value;
            }
        }
        public int ReportWindowPosY {
            get {
                return _ReportWindowPosY;
            }
            // for serialization purpose only
            set {
                if ((_ReportWindowPosY == value)) {
                    return;
                }
                _ReportWindowPosY = value;
            }
        }
        /// <summary>
        /// Only the attachment window has a size mode in addition to its maximized flag, size and
        /// position.
        /// </summary>
        public int AttachmentWindowSizeMode {
            get {
                return _AttachmentWindowSizeMode;
            }
            // for serialization purpose only
            set {
                if ((_AttachmentWindowSizeMode == value)) {
                    return;
                }
                _AttachmentWindowSizeMode = value;
            }
        }

        /// <summary>
        /// Attachment window group starts not maximized, unlike the main and report windows.
        /// </summary>
        public bool AttachmentWindowPosMaximized {
            get {
                return _AttachmentWindowPosMaximized;
            }
            // for serialization purpose only
            set {
                if ((_AttachmentWindowPosMaximized == value)) {
                    return;
                }
                _AttachmentWindowPosMaximized = value;
            }
        }

        public int AttachmentWindowPosWidth {
            get {
                return _AttachmentWindowPosWidth;
            }
            // for serialization purpose only
            set {
                if ((_AttachmentWindowPosWidth == value)) {
                    return;
                }
                _AttachmentWindowPosWidth = value;
            }
        }
        public int AttachmentWindowPosHeight {
            get {
                return _AttachmentWindowPosHeight;
            }
            // for serialization purpose only
            set {
                if ((_AttachmentWindowPosHeight == value)) {
                    return;
                }
                _AttachmentWindowPosHeight = value;
            }
        }
        public int AttachmentWindowPosX {
            get {
                return _AttachmentWindowPosX;
            }
            // for serialization purpose only
            set {
                if ((_AttachmentWindowPosX == value)) {
                    return;
                }
                _AttachmentWindowPosX = value;
            }
        }
        public int AttachmentWindowPosY {
            get {
                return _AttachmentWindowPosY;
            }
            // for serialization purpose only
            set {
                if ((_AttachmentWindowPosY == value)) {
                    return;
                }
                _AttachmentWindowPosY = value;
            }
        }

        /// <summary>
        /// Help-video window group, also starting not maximized with -1 for every size and position
        /// value.
        /// </summary>
        public bool HelpVideoWindowPosMaximized {
            get {
                return _HelpVideoWindowPosMaximized;
            }
            // for serialization purpose only
            set {
                if ((_HelpVideoWindowPosMaximized == value)) {
                    return;
                }
                _HelpVideoWindowPosMaximized = value;
            }
        }

        public int HelpVideoWindowPosWidth {
            get {
                return _HelpVideoWindowPosWidth;
            }
            // for serialization purpose only
            set {
                if ((_HelpVideoWindowPosWidth == value)) {
                    return;
                }
                _HelpVideoWindowPosWidth = value;
            }
        }
        public int HelpVideoWindowPosHeight {
            get {
                return _HelpVideoWindowPosHeight;
            }
            // for serialization purpose only
            set {
                if ((_HelpVideoWindowPosHeight == value)) {
                    return;
                }
                _HelpVideoWindowPosHeight = value;
            }
        }
        public int HelpVideoWindowPosX {
            get {
                return _HelpVideoWindowPosX;
            }
            // for serialization purpose only
            set {
                if ((_HelpVideoWindowPosX == value)) {
                    return;
                }
                _HelpVideoWindowPosX = value;
            }
        }
        public int HelpVideoWindowPosY {
            get {
                return _HelpVideoWindowPosY;
            }
            // for serialization purpose only
            set {
                if ((_HelpVideoWindowPosY == value)) {
                    return;
                }
                _HelpVideoWindowPosY = value;
            }
        }

        public bool CalcExpressionEditorPosMaximized {
            get {
                return _CalcExpressionEditorPosMaximized;
            }
            // for serialization purpose only
            set {
                if ((_CalcExpressionEditorPosMaximized == value)) {
                    return;
                }
                _CalcExpressionEditorPosMaximized = value;
            }
        }

        public int CalcExpressionEditorPosWidth {
            get {
                return _CalcExpressionEditorPosWidth;
            }
            // for serialization purpose only
            set {
                if ((_CalcExpressionEditorPosWidth == value)) {
                    return;
                }
                _CalcExpressionEditorPosWidth = value;
            }
        }
        public int CalcExpressionEditorPosHeight {
            get {
                return _CalcExpressionEditorPosHeight;
            }
            // for serialization purpose only
            set {
                if ((_CalcExpressionEditorPosHeight == value)) {
                    return;
                }
                _CalcExpressionEditorPosHeight = value;
            }
        }
        public int CalcExpressionEditorPosX {
            get {
                return _CalcExpressionEditorPosX;
            }
            // for serialization purpose only
            set {
                if ((_CalcExpressionEditorPosX == value)) {
                    return;
                }
                _CalcExpressionEditorPosX = value;
            }
        }
        public int CalcExpressionEditorPosY {
            get {
                return _CalcExpressionEditorPosY;
            }
            // for serialization purpose only
            set {
                if ((_CalcExpressionEditorPosY == value)) {
                    return;
                }
                _CalcExpressionEditorPosY = value;
            }
        }



        #region Initialize Instance

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object while
        /// reading; FileLocation stays null and every other field keeps its declared default.
        /// </summary>
        public WindowsUserSettings() {
        }
        /// <summary>
        /// Stores the path without checking it, so null or empty is accepted; Copy uses this
        /// constructor to pass the location to the new object.
        /// </summary>
        public WindowsUserSettings(string fileLocation) {
            this._FileLocation = fileLocation;
        }
        #endregion

        /// <summary>
        /// Get-only, so XmlSerializer skips it; this class always reports File, and being virtual
        /// lets a derived class report another kind.
        /// </summary>
        public virtual MelveTor.Interfaces.SettingObjectType SettingObjectType {
            get {
                return MelveTor.Interfaces.SettingObjectType.File;
            }
        }

        protected string _FileLocation;
        /// <summary>
        /// Public read/write and not marked XmlIgnore, so the location itself is written into the
        /// serialized XML and read back with the rest.
        /// </summary>
        public string FileLocation {
            get {
                return _FileLocation;
            }
            set {
                if ((_FileLocation == value)) {
                    return;
                }
                _FileLocation = value;
            }
        }
        /// <summary>
        /// XmlIgnore keeps it out of the XML; the getter always returns null and the setter
        /// discards the value, so this class carries no database connection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public virtual MelveTor.Data.DatabaseConnectionInformation DbInfo {
            get {
                return null;
            }
            set {
            }
        }

        /// <summary>
        /// Empty hook; being virtual lets a derived settings class adjust values around loading, as
        /// OnSaving does around saving.
        /// </summary>
        public virtual void OnLoading() {

        }

        public virtual void OnSaving() {
        }

        /// <summary>
        /// Builds a table with one column per public property, typed by the property type, and a
        /// single row holding this object's current values.
        /// </summary>
        public System.Data.DataTable GetDataTable() {
            System.Data.DataTable dtable = new System.Data.DataTable();
            // Values are collected in the same order as columns are added, which is what lets the
            // array become the row at the end.
            System.Collections.ArrayList arr = new System.Collections.ArrayList();
            System.Type sType = this.GetType();
            // GetMembers with no flags returns public members of every kind, including methods,
            // the constructors and the PropertyChanged event; the loop keeps only properties, and
            // the column order follows whatever order reflection returns, which is not guaranteed.
            System.Reflection.MemberInfo[] mi = sType.GetMembers();
            for (int i = 0; i <= mi.GetLength(0) - 1; i++) {
                if (mi[i].MemberType == System.Reflection.MemberTypes.Property) {
                    System.Reflection.PropertyInfo pi;
                    // Looked up again by name to obtain a PropertyInfo that supplies the column
                    // type and the getter.
                    pi = sType.GetProperty(mi[i].Name);
                    string colname;
                    colname = pi.Name.ToString();
                    System.Type coltype;
                    coltype = pi.PropertyType;
                    // Column and value are added inside one try: if Columns.Add throws, for
                    // example on a duplicate column name, the value is skipped too, keeping the
                    // value list aligned with the columns, and the exception is swallowed so that
                    // property is left out.
                    try {
                        dtable.Columns.Add(colname, coltype);
                        arr.Add(pi.GetValue(this, null));
                    } catch {
                    }
                }
            }
            // Example: a new instance gives TreeViewWidth as an Int32 column with 191 and
            // WindowPosMaximized as a Boolean column with true, while DbInfo contributes a null
            // entry.
            dtable.Rows.Add(arr.ToArray());
            return dtable;
        }

        #region CloneObject
        /// <summary>
        /// The file location goes through the constructor because FillCopy does not touch
        /// _FileLocation; the new object starts with no PropertyChanged subscribers.
        /// </summary>
        public virtual MelveTor.Settings.WindowsUserSettings Copy() {
            Settings.WindowsUserSettings copy = new Settings.WindowsUserSettings(this._FileLocation);
            this.FillCopy(copy);
            return copy;
        }

        /// <summary>
        /// Returns exactly what Copy returns: every field is a value type or an immutable string,
        /// so the field-by-field copy already yields an independent object.
        /// </summary>
        public virtual Settings.WindowsUserSettings DeepCopy() {
            Settings.WindowsUserSettings copy;
            copy = this.Copy();
            return copy;
        }

        /// <summary>
        /// Values are assigned straight to the fields, so the setters' equality checks never run.
        /// </summary>
        protected virtual void FillCopy(Settings.WindowsUserSettings copy) {
            // FillCopy assigns all thirty value fields declared above; a newly added field keeps
            // its declared default in every copy unless a line for it is added here.
            copy._TreeViewWidth = this._TreeViewWidth;
            copy._WindowPosMaximized = this._WindowPosMaximized;
            copy._WindowPosX = this._WindowPosX;
            copy._WindowPosY = this._WindowPosY;
            copy._WindowPosHeight = this._WindowPosHeight;
            copy._WindowPosWidth = this._WindowPosWidth;
            copy._ReportWindowPosMaximized = this._ReportWindowPosMaximized;
            copy._ReportWindowPosX = this._ReportWindowPosX;
            copy._ReportWindowPosY = this._ReportWindowPosY;
            copy._ReportWindowPosHeight = this._ReportWindowPosHeight;
            copy._ReportWindowPosWidth = this._ReportWindowPosWidth;
            copy._CalcExpressionEditorPosMaximized = this._CalcExpressionEditorPosMaximized;
            copy._CalcExpressionEditorPosX = this._CalcExpressionEditorPosX;
            copy._CalcExpressionEditorPosY = this._CalcExpressionEditorPosY;
            copy._CalcExpressionEditorPosHeight = this._CalcExpressionEditorPosHeight;
            copy._CalcExpressionEditorPosWidth = this._CalcExpressionEditorPosWidth;
            copy._LastHardwareWarningDate = this._LastHardwareWarningDate;
            copy._UseMemoryFlush = this._UseMemoryFlush;
            copy._DoInspectionTreeViewWidth = this._DoInspectionTreeViewWidth;
            copy._AttachmentWindowSizeMode = this._AttachmentWindowSizeMode;
            copy._AttachmentWindowPosMaximized = this._AttachmentWindowPosMaximized;
            copy._AttachmentWindowPosX = this._AttachmentWindowPosX;
            copy._AttachmentWindowPosY = this._AttachmentWindowPosY;
            copy._AttachmentWindowPosHeight = this._AttachmentWindowPosHeight;
            copy._AttachmentWindowPosWidth = this._AttachmentWindowPosWidth;
            copy._HelpVideoWindowPosMaximized = this._HelpVideoWindowPosMaximized;
            copy._HelpVideoWindowPosX = this._HelpVideoWindowPosX;
            copy._HelpVideoWindowPosY = this._HelpVideoWindowPosY;
            copy._HelpVideoWindowPosHeight = this._HelpVideoWindowPosHeight;
            copy._HelpVideoWindowPosWidth = this._HelpVideoWindowPosWidth;
        }
        #endregion

        /// <summary>
        /// Declared to satisfy INotifyPropertyChanged; each instance keeps its own subscriber list.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so any caller can raise the event with its own arguments; the null check skips
        /// the call when nobody has subscribed, and handlers receive this object as the sender.
        /// </summary>
        public void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e) {
            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, e);
            }
        }
    }
}
