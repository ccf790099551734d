namespace System.Linq
{
    using System.Linq.Expressions;

    public static class IQueryableExtensions
    {
        public static IQueryable<T> AsExpandable<T>(this IQueryable<T> query)
        {
            // A query that is already expandable is returned as it is rather than wrapped a second
            // time.
            return LinqKit.Core.Extensions.AsExpandable(query);
        }

        /// <summary>
        /// Get One Page of elements from a IQueryable object which returns a List of 0 to limit, or less.
        /// </summary>
        /// <typeparam name="T">Generic Queryable Type</typeparam>
        /// <param name="query">IQueryable of type T</param>
        /// <param name="pageSize">The number of items to return per page (size of the page)</param>
        /// <param name="currentPage">The current page number, page 1 return the first pageSize number of items, page 2 returns second page as a list, and so on</param>
        /// <returns>IQueryable<T> of Getting One Page of elements with type T.</returns>
        public static IQueryable<T> GetPage<T>(this IQueryable<T> query, int pageSize, int currentPage)
        {
            // Pages count from 1. For example, pageSize 20 and currentPage 3 skip 40 items and
            // take 20.
            return query.SkipPages(pageSize, currentPage).Take(pageSize);
        }


        public static IQueryable<T> SkipPages<T>(this IQueryable<T> query, int pageSize, int currentPage)
        {
            // Page 0 or below gives a negative skip count, and a large page times size can
            // overflow int.
            return query.Skip((currentPage - 1) * pageSize);
        }

    }
}
