/*
 * Lets a subclass bind a control to a property of its persistent object through a lambda instead
 * of a property-name string. The constructors only pass through to the base form. AddObjectLink
 * reads the property name out of the expression and hands it to the string-based overload.
 */
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using MelveTor.Interfaces;
using MelveTor.Tools;
using System;
using System.Linq.Expressions;

namespace LanbeLia.Dialog.Base
{
    public class PersistentForm<TPersistentObject> : PersistentForm where TPersistentObject : IPersistent
    {
        #region Constructors

        public PersistentForm(bool disableFontScaling, TPersistentObject persistentObject)
            : base(disableFontScaling, persistentObject)
        {
        }
        public PersistentForm(TPersistentObject persistentObject)
            : base(false, persistentObject)
        {
        }

        #endregion

        #region Methods

        public void AddObjectLink(Control formControl, Expression<Func<TPersistentObject, object>> column, int? maxLength = null)
        {
            string propertyName = ExpressionTools.GetPropertyName<TPersistentObject>(column);
            // A null maxLength calls the overload that leaves the control's MaxLength as it is.
            if (maxLength == null)
                this.AddObjectLink(formControl, propertyName);
            else
                this.AddObjectLink(formControl, propertyName, maxLength.Value);
        }

        #endregion
    }
}
