using System.Drawing;

namespace LanbeLia.Controls.Internal
{
    public enum CellType
    {
        Text,
        Number,
        Date,
        Link
    }

    public delegate void ConnectedStatusChangedEvent(bool connected);

    public delegate void DeletedRow(int dataRowIndex, int gridRowIndex);

    /// <summary>
    /// The handler sets all three flags by ref: handled, suppress confirmation, and cancel.
    /// </summary>
    public delegate void DeletingRow(int dataRowIndex, int gridRowIndex, ref bool handled, ref bool supressconfirmation, ref bool cancel);

    public delegate void DisableControlsForConnectEvent(bool enable);

    public delegate Image GetApplicationImageDelegate(MelveTor.ApplicationType applicationType);

    /// <summary>
    /// Same members as LanbeLia.Database.Utility.SQLAuthenticationMethod, but a separate type, so
    /// passing a value between them needs a cast.
    /// </summary>
    public enum SQLAuthenticationMethod
    {
        Windows,
        SQL
    }
}
