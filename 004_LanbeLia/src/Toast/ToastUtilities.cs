/*
 * Static helpers for the toast code: an OS version flag, a permission check, and a lookup of the
 * active form that skips forms being torn down.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Windows.Forms;

namespace LanbeLia.Toast
{
    // ReSharper disable once InconsistentNaming
    public class ToastUtilities
    {
        /// <summary>
        /// This is read once when the type initializes. A major version of 6 or above gives true,
        /// so 6.1 yields true and 5.1 yields false.
        /// </summary>
        internal static readonly bool IsVista = Environment.OSVersion.Version.Major >= 6;

        internal static void VerifyPermission(System.Security.IStackWalk permission)
        {
            permission.Assert();
            // The Assert in this frame stops the stack walk that Demand starts in the helper,
            // before the walk reaches this method's callers.
            VerifyPermissionHelper(permission);
        }

        private static void VerifyPermissionHelper(System.Security.IStackWalk permission)
        {
            permission.Demand();
        }

        /// <summary>
        ///   The active Form.  It will not be disposed.  It may be null.
        ///   This property requires a UI Permission.
        /// </summary>
        internal static Form ActiveForm
        {
            get
            {
                try {
                    var permission = new UIPermission(UIPermissionWindow.AllWindows);
                    permission.Assert();
                    Form activeForm = Form.ActiveForm;
                    // The loop climbs the Owner chain past disposing or disposed forms. For
                    // example, a closing dialog owned by the main form yields the main form, and a
                    // null owner yields null.
                    while (activeForm != null && (activeForm.Disposing || activeForm.IsDisposed)) {
                        activeForm = activeForm.Owner;
                    }
                    if (activeForm == null || activeForm.Disposing || activeForm.IsDisposed) {
                        return null;
                    }

                    return activeForm;
                } catch (System.Security.SecurityException) {
                    return null;
                }
            }
        }
    }
}
