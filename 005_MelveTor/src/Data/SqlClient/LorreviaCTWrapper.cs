using System;
using System.Data.SqlClient;
using System.Data;

namespace MelveTor.Data.SqlClient
{
	/// <summary>
	/// The constructor opens the connection and starts a transaction; committing is left to the
	/// caller.
	/// </summary>
	public class LorreviaCTWrapper : IDisposable
	{
		private bool disposed = false;
		
		private LorreviaConnection _Connection;
		public LorreviaConnection Connection
		{
			get
			{
				return _Connection;
			}
			set
			{
				_Connection = value;
			}
		}

		private IDbTransaction _Transaction;
		public IDbTransaction Transaction
		{
			get
			{
				return _Transaction;
			}
			set
			{
				_Transaction = value;
			}
		}

		public LorreviaCTWrapper(DatabaseConnectionInformation connectionInfo)
		{
			_Connection = new LorreviaConnection(connectionInfo);
			_Connection.Open();
			_Transaction = _Connection.BeginTransaction();
		}

		~LorreviaCTWrapper()
		{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(false) is optimal in terms of
			// readability and maintainability.
			Dispose(false);
		}

		public void Dispose()
		{
			// Dispose of unmanaged resources.
			Dispose(true);
			// Suppress finalization.
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				// If disposing equals true, dispose all managed 
				// and unmanaged resources.
				if (disposing)
				{
					// Dispose managed resources.
					if (_Transaction != null)
						_Transaction.Dispose();
					if (_Connection != null)
						_Connection.Dispose();
				}

				disposed = true;
			}
		}
	}
}
