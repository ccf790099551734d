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
	/// DataManager class that inherits all of the functionality 
	/// from this class
	/// </remarks>
	public class DataControlLink
	{
        /// <summary>
        /// Holds one form control, its database field and its label, plus the value read at load
        /// time, so IsDirty can compare the control's current value against it.
        /// </summary>
        private Control _LinkedLabel;
        private Object _OriginalValue ;
        private Control _FormControl;
        private string _DatabaseFieldName;
        private Type _DataType;
        /// <summary>
        /// Defaults to 250 when no caller sets a length.
        /// </summary>
        private int _MaxFieldLength = 250;
		#region Public Members
        public Control LinkedLabel
        {
            get { return this._LinkedLabel; }
            set
            {
                if (this._LinkedLabel == value)
                    return;
                this._LinkedLabel = value;
            }
        }
        public Object OriginalValue
        {
            get { return this._OriginalValue; }
            // Private so that only SetCurValueAsOriginal can set the baseline that IsDirty
            // compares against.
            private set
            {
                // This compares by reference, so a boxed value equal to the old one still replaces
                // it.
                if (this._OriginalValue == value)
                    return;
                this._OriginalValue = value;
            }
        }
        public Control FormControl
        {
            get { return this._FormControl; }
            private set
            {
                if (this._FormControl == value)
                {
                    return;
                }
                this._FormControl = value;
            }
        }
        public string DatabaseFieldName
        {
            get { return this._DatabaseFieldName; }
            private set
            {
                if (this._DatabaseFieldName == value)
                    return;
                this._DatabaseFieldName = value;
            }
        }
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

		#endregion
		#region Constructors
        /// <summary>
        /// The field name and control are fixed here because their setters are private. The
        /// original value stays null until SetCurValueAsOriginal runs, so a non-null control value
        /// reads as dirty before that call.
        /// </summary>
        public DataControlLink(Control control, string databaseFieldName, Control linkedLabel)
        {
            // set the object values to the passed in variables
            this.FormControl = control;
            this.DatabaseFieldName = databaseFieldName;
            this.LinkedLabel = linkedLabel;
        }
        #endregion
		#region Public Functions
        /// <summary>
        /// Sets the current field to the original vlaue retrieved from the database.
        /// </summary>
        public void SetCurValueAsOriginal()
        {
            // Call this after the record is loaded into the control; the value captured here
            // becomes the baseline for IsDirty.
            this.OriginalValue = LanbeLia.UserInterface.ControlManager.GetValue(this.FormControl);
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
            if (FormControl == null)
            {
                // A link without a control never reports a change.
                return false;
            }
            // Null to non-null counts as a change, but non-null to null does not, because the next
            // branch only runs when the original is not null.
            if (this.OriginalValue == null && ControlManager.GetValue(this.FormControl) != null)
                return true;

            // Equals uses the runtime type of the original value. For example, a boxed int 5
            // compared with a string "5" counts as dirty.
            if (this.OriginalValue != null)
				if (!this.OriginalValue.Equals(ControlManager.GetValue(this.FormControl)))
					return true;
				else
					return false;
			else
				return false;
		}
		#endregion
		
	}
}
