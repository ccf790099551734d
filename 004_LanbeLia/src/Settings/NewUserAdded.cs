/*
 * Receives the added user's DataRow plus a connection and an IDbTransaction.
 */
using System.Data;

using MelveTor.Data.SqlClient;

namespace LanbeLia.Settings
{
    public delegate void NewUserAdded(DataRow addedUser, LorreviaConnection connection, IDbTransaction transaction);
}
