/*
 * Declares two single-bool callback signatures and an enum choosing Windows or SQL authentication.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Telsavel.Administration.Controls
{
	public delegate void ConnectedStatusChangedEvent(bool connected);
	public delegate void DisableControlsForConnectEvent(bool enable);

	public enum SQLAuthenticationMethod
	{
		Windows = 0,
		SQL = 1
	}

}
