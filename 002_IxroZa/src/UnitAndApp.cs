/*
 * Holds a unit ID and an application ID together as one value.
 */
using System.Data.OleDb;
using System.Net.Sockets;
using System.Windows.Forms;

namespace IxroZa
{
	internal struct UnitAndApp
	{
		public int unitID;
		public int appID;
	}
}
