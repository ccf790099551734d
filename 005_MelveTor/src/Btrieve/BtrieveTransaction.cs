using BtLib;
using System;

namespace MelveTor.Btrieve
{
    using Native = BtLib.Native;

    /// <summary>The BtrieveTransaction class represents Btrieve transactions.</summary>
    /// <remarks>Instantiating this object within a using block is the safest way to use this object.</remarks>
    public class BtrieveTransaction : IDisposable
    {
        /// <summary>
        /// Passed by ref on every call, so Btrieve may change it between transaction calls.
        /// </summary>
        private ushort dataLength = 128;

        /// <summary>
        /// Transaction calls do not act on a file, so this object keeps its own buffers, separate
        /// from any BtrieveFile.
        /// </summary>
        private byte[] positionBlock = new byte[128];

        private byte[] dataBuffer = new byte[128];

        private byte[] keyBuffer = new byte[128];

        //disposables
        private bool disposed = false;

        //properties
        /// <summary>
        /// Indicates if the Btrieve transaction is currently open.
        /// </summary>
        public bool InTransaction
        {
            get
            {
                return _InTransaction;
            }
            set
            {
                _InTransaction = value;
            }
        }

        /// <summary>
        /// Returns the last error returned by a Btrieve method.
        /// </summary>
        public short TransactionError
        {
            get
            {
                return _TransactionError;
            }
            set
            {
                _TransactionError = value;
            }
        }

        /// <summary>
        /// Indicates if transactions are to be used.  If false, no Btrieve transaction is opened and the begin, abort and end methods only track the state.
        /// </summary>
        public bool UseTransactions
        {
            get
            {
                return _UseTransactions;
            }
            set
            {
                _UseTransactions = value;
            }
        }

        //fields
        private bool inUse = false;
        private bool _InTransaction = false;
        private short _TransactionError = 0;
        /// <summary>
        /// Defaults to true. When it is false, Start, End and Abort only change InTransaction and
        /// never call Btrieve.
        /// </summary>
        private bool _UseTransactions = true;//always starts to true, so if we're not using transactions you don't have to turn this off

        /// <summary>
        /// Constructor for the BtrieveTransaction object.
        /// </summary>
        public BtrieveTransaction()
        {
        }

        /// <summary>
        /// Destructor for the Btrieve transaction that automatically clears up the GC resources.
        /// </summary>
        ~BtrieveTransaction()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        /*** Public Methods ***/
        /// <summary>
        /// Starts a Btrieve transaction.
        /// </summary>
        /// <returns>Returns a boolean.  If true the transaction has been started.  If false, the transaction did not open for some reason.</returns>
        public bool Start()
        {
            // Transactions do not nest. A second Start while one is open does nothing and returns
            // the current state. If the begin fails, inUse stays false, the result is false, and
            // TransactionError holds the status.
            if(!this.InTransaction && !this.inUse)
            {
                if(this.StartTransaction())
                {
                    this.inUse = true;
                }
            }

            return InTransaction;
        }

        /// <summary>
        /// Ends a Btrieve transaction and records all the changes that happened in the transaction to the disk.
        /// </summary>
        /// <returns>Returns a boolean.</returns>
        public bool End()
        {
            // Only the object that started the transaction ends it. The result is always true, so
            // callers check TransactionError or InTransaction for the outcome.
            if(inUse)
            {
                this.EndTransaction();
                // inUse is cleared even when the end call fails. InTransaction then stays true,
                // and Start will not begin another.
                inUse = false;
            }
            return true;
        }

        /// <summary>
        /// Aborts a Btrieve transaction.  Any changes that happened in the transaction are cancelled and not recorded to the disk for good.
        /// </summary>
        /// <returns>Returns a boolean.</returns>
        public bool Abort()
        {
            if(inUse)
            {
                this.AbortTransaction();
                // Cleared even when the abort fails, as in End.
                inUse = false;
            }
            return true;
        }

        /*** Private Methods ***/

        private bool StartTransaction()
        {
            if(this.UseTransactions)
            {
                if(!this.InTransaction)
                {
                    this.TransactionError = Native.BtrCall(Operation.B_BEGIN_TRANSACTION,
                                                           this.positionBlock,
                                                           this.dataBuffer,
                                                           ref this.dataLength,
                                                           this.keyBuffer,
                                                           128,
                                                           0);

                    // InTransaction changes only when Btrieve returns 0.
                    if(this.TransactionError == 0) // successful
                    {
                        this.InTransaction = true;
                    }
                }
            }
            else
            {
                InTransaction = true;
            }

            return this.InTransaction;
        }

        private bool EndTransaction()
        {
            if(this.UseTransactions)
            {
                if(this.InTransaction)
                {
                    this.TransactionError = Native.BtrCall(Operation.B_END_TRANSACTION,
                                                           this.positionBlock,
                                                           this.dataBuffer,
                                                           ref this.dataLength,
                                                           this.keyBuffer,
                                                           128,
                                                           0);

                    if(this.TransactionError == 0) // successful
                    {
                        this.InTransaction = false;
                    }
                }
            }
            else
            {
                InTransaction = false;
            }

            return this.InTransaction;
        }

        private bool AbortTransaction()
        {
            if(this.UseTransactions)
            {
                if(this.InTransaction)
                {
                    this.TransactionError = Native.BtrCall(Operation.B_ABORT_TRANSACTION,
                                                           this.positionBlock,
                                                           this.dataBuffer,
                                                           ref this.dataLength,
                                                           this.keyBuffer,
                                                           128,
                                                           0);

                    if(this.TransactionError == 0) // successful
                    {
                        this.InTransaction = false;
                    }
                }
            }
            else
            {
                InTransaction = false;
            }

            return this.InTransaction;
        }

        /// <summary>
        /// Public implementation of Dispose pattern callable by consumers.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(!disposed)
            {
                // Leaving a using block without End rolls the work back. After End, inUse is false
                // and this does nothing. The same runs from the finalizer.
                Abort();
                disposed = true;
            }
        }
    }
}
