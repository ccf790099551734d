/*
 * Commits or rolls back a transaction only when both the transaction and its connection are
 * present; otherwise each call does nothing.
 */
namespace System.Data
{
    public static class IDbTransactionExtensions
    {
        public static void SafeCommit(this IDbTransaction transaction)
        {
            if (transaction != null && transaction.Connection != null) transaction.Commit();
        }

        public static void SafeRollback(this IDbTransaction transaction)
        {
            if (transaction != null && transaction.Connection != null) transaction.Rollback();
        }
    }
}
