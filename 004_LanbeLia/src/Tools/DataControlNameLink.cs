using System;
using System.Linq;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Tools;
using Leadtools;
using Leadtools.Codecs;
using LanbeLia.UserInterface;

namespace LanbeLia.Tools
{ 	 
	/// <remarks>
	/// No functions where added since this _DataLink object is essentialy a structure
	/// used by the DataManager class.  But all functions that only effect the variables
	/// in this class should move here to have a really clean 
	/// RecordLoaderBase class that inherits all of the functionality 
	/// from this class
	/// </remarks>
	public class DataControlNameLink
	{
        /// <summary>
        /// Works like DataControlLink but keeps the control by name and its current value as data,
        /// so no live control is needed. TableName says where the value is read from and saved to.
        /// </summary>
        private Type _DataType;
        /// <summary>
        /// Starts false in the constructor. Callers use it to wait until both controls exist before
        /// reading data into the object.
        /// </summary>
        private bool _Loaded;
        /// <summary>
        /// Defaults to 250 when no caller sets a length.
        /// </summary>
        private int _MaxFieldLength = 250;
        private string _LinkedLabelName;
        private Object _OriginalValue ;
        private Object _ControlValue;
        private string _ControlName;
        private string _DatabaseFieldName;
        private string _TableName;
		#region Public Members
        public Type DataType
        {
            get { return this._DataType; }
            set
            {
                if (this._DataType == value)
                    return;
                this._DataType = value;
            }
        }
        public int MaxFieldLength
        {
            get { return this._MaxFieldLength; }
            set
            {
                if (this._MaxFieldLength == value)
                    return;
                this._MaxFieldLength = value;
            }
        }
        /// <summary>
        /// used to make sure the two controls are loaded before reading the 
        /// data into the data object.
        /// </summary>
        public bool Loaded
        {
            get { return _Loaded; }
            set
            {
                if (this._Loaded == value)
                    return;
                this._Loaded = value;
            }
        }
        /// <summary>
        /// Name referencing a label control contained on the form.
        /// This control is used to send messages for the two controls.
        /// ie.  
        /// UserID_txt = name of the textbox containing the user name
        /// UserIDLB = name of the label for the UserID_txt.
        /// Label("UserIDLB") 
        /// </summary>
        public string LinkedLabelName
        {
            get { return this._LinkedLabelName; }
            set
            {
                if (this._LinkedLabelName == value)
                    return;
                this._LinkedLabelName = value;
            }
        }
        public object OriginalValue
        {
            get { return this._OriginalValue; }
            // Private so that only SetCurValueAsOriginal can set the baseline used by IsDirty.
            private set
            {
                if (this._OriginalValue == value)
                    return;
                this._OriginalValue = value;
            }
        }
        /// <summary>
        /// The current text in the control
        /// </summary>
        public object ControlValue
        {
            get { return this._ControlValue; }
            // Callers must update this when the control changes; IsDirty compares only this stored
            // value and never reads the control.
            set
            {
                if (this._ControlValue == value)
                    return;
                this._ControlValue = value;
            }
        }

        /// <summary>
        /// Returns the Control used in this link.
        /// </summary>
        public string ControlName
        {
            get { return this._ControlName; }
            set
            {
                if (this._ControlName == value)
                    return;
                // save the control name
                this._ControlName = value;
            }
        }
        public string DatabaseFieldName
        {
            get { return this._DatabaseFieldName; }
            // Set only through the constructor.
            private set
            {
                if (this._DatabaseFieldName == value)
                    return;
                this._DatabaseFieldName = value;
            }
        }
        /// <summary>
        /// The table used when reading and saving the values in the database.
        /// </summary>
        public string TableName
        {
            get { return this._TableName; }
            set
            {
                if (this._TableName == value)
                    return;
                this._TableName = value;
            }
        }

		#endregion
		#region Constructors
        /// <summary>
        /// The original value stays null until SetCurValueAsOriginal runs, so a non-null
        /// controlValue reads as dirty until the baseline is taken.
        /// </summary>
        public DataControlNameLink(string controlName, object controlValue, string databaseFieldName, string linkedLabelName, string tableName)
        {
            // set the object values to the passed in variables
            this._Loaded = false;
            this.ControlName = controlName;
            this.ControlValue = controlValue;
            this.DatabaseFieldName = databaseFieldName;
            this.LinkedLabelName = linkedLabelName;
            this.TableName = tableName;
        }
        #endregion
		#region Public Functions
        /// <summary>
        /// Sets the current field to the original vlaue retrieved from the database.
        /// </summary>
        public void SetCurValueAsOriginal()
        {
            // This copies the reference, so a mutable object changed in place afterwards will
            // still compare equal.
            this.OriginalValue = this.ControlValue;
        }
		/// <summary>
		/// Returns weather or not the contianer form field is 
		/// different then the original value.
		/// Nulls are null if only one is null the value is dirty
		/// </summary>
		public bool IsDirty()
		{
            // first check the control type to see if its even possible
            // to evaluate dirty.
            // examples: labels can never be dirty 
            if (ControlName == null || ControlName == string.Empty)
            {
                // A link with a null or empty control name never reports a change.
                return false;
            }
            // Null to non-null counts as a change, but non-null to null does not.
            if (this.OriginalValue == null && this.ControlValue != null)
                return true;

            // Equals uses the runtime type of the original value, so the same number boxed as a
            // different type counts as dirty.
            if (this.OriginalValue != null)
				if (!this.OriginalValue.Equals(this.ControlValue))
					return true;
				else
					return false;
			else
				return false;
		}
		#endregion
		
	}
}
