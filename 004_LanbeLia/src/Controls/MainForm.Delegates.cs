/*
 * Declares MainForm's delegate types and a ToolTip for its status bar, and implements
 * IMainForm.ParentForm by returning the form that hosts this user control.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Interfaces;


namespace LanbeLia.Controls {
    public partial class MainForm : BRALANORUserControl, IMainForm {
        #region Variables
            #region Delegates
                /// <summary>
                /// Static, so one ToolTip is shared by every MainForm instance.
                /// </summary>
                private static ToolTip statusBarToolTip = new ToolTip();

                #region Status Text
                    //These 2 delegates are just for updating status text on the main form
                    private delegate void ResetStatusTextDelegate();
                    private delegate void UpdateStatusTextDelegate(string statusText);
                #endregion Status Text                

                #region FocusFirstControl
                    public delegate void FocusFirstControlEvent();
                #endregion FocusFirstControl

                #region UpdateIndexInformation
                    public delegate void UpdateIndexInformationDelegate(DataRow row, string tableName);
                #endregion UpdateIndexInformation
            #endregion Delegates
        #endregion Variables

        #region Properties
            /// <summary>
            /// Explicit implementation, reachable only through an IMainForm reference; it forwards
            /// to the inherited ParentForm.
            /// </summary>
            Form IMainForm.ParentForm {
                get { return this.ParentForm; }
            }
        #endregion Properties
    }
}
