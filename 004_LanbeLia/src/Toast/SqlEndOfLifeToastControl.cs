/*
 * Toast content warning that the SQL Server in use may be outdated; its link opens a fixed web
 * page through the shell. ParentToastForm only stores the owning toast, as IToastControl requires.
 */
using System.Diagnostics;
using System.Windows.Forms;

using LanbeLia.Controls.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;


namespace LanbeLia.Toast
{
    public partial class SqlEndOfLifeToastControl : BRALANORUserControl, IToastControl
    {
        const string SQL_UPDATE_LINK = "http://www.microsoft.com/en-us/server-cloud/products/sql-server-2005/";
        ToastFormBase ToastForm;

        public SqlEndOfLifeToastControl()
        {
            InitializeComponent();
            linkMoreInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(linkMoreInfo_LinkClicked);
        }

        #region Event Handlers
        void linkMoreInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start hands the URL to the system's default handler, and the toast itself
            // stays open.
            Process.Start(SQL_UPDATE_LINK);
        }
        #endregion

        #region IToastControl

        public ToastFormBase ParentToastForm
        {
            get
            {
                return ToastForm;
            }
            set
            {
                ToastForm = value;
            }
        }
        #endregion
    }
}
