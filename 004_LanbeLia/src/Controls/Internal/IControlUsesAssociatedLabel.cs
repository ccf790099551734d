/*
 * Contract for controls that carry an associated Label and an audit display name with an override
 * flag.
 */
using System.Windows.Forms;

namespace LanbeLia.Controls.Internal
{
    public interface IControlUsesAssociatedLabel
    {
        Label AssociatedLabel { get; set; }
        bool AuditDisplayNameOverride { get; set; }
        string AuditDisplayName { get; set; }
    }
}
