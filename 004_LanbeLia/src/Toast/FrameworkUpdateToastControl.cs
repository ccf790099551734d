/*
 * Toast content that reports .NET 4.0 as missing and, from its link, opens DetailedDotNetFourInfo
 * as a modal dialog. The owning toast form, supplied through ParentToastForm, is hidden while the
 * dialog is open and is closed when the dialog closes. With no owner set, only the dialog is
 * shown.
 */
using System.Windows.Forms;

using LanbeLia.Controls.Base;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.Toast
{
    public partial class FrameworkUpdateToastControl : BRALANORUserControl, IToastControl
    {
        /// <summary>
        /// Owning toast form; it may be null, so each use is guarded.
        /// </summary>
        ToastFormBase ToastForm;

        public FrameworkUpdateToastControl()
        {
            InitializeComponent();
            linkMoreInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(linkMoreInfo_LinkClicked);
        }

        void linkMoreInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (ToastForm != null)
            {
                ToastForm.Hide();
            }

            // The using block disposes the dialog once ShowDialog returns.
            using (DetailedDotNetFourInfo frmInfo = new DetailedDotNetFourInfo())
            {
                if (ToastForm != null)
                {
                    // Closes the toast when the dialog closes, whether or not an install was
                    // started.
                    frmInfo.Closed += (senderform, args) =>
                    {
                        ToastForm.Close();
                    };
                }
                frmInfo.ShowDialog();
            }
        }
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
