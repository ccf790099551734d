using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MelveTor.Tools.Linq
{
    /// <summary>
    /// A query whose composed predicates are expanded before its provider sees them; it hands on
    /// to LinqKit's expandable query.
    /// </summary>
    public class ExpandableQuery<T> : IOrderedQueryable<T>
    {
        private readonly IQueryable<T> _inner;

        public ExpandableQuery(IQueryable<T> query)
        {
            _inner = LinqKit.Core.Extensions.AsExpandable(query);
        }

        public Expression Expression => _inner.Expression;

        public Type ElementType => _inner.ElementType;

        public IQueryProvider Provider => _inner.Provider;

        public IEnumerator<T> GetEnumerator() => _inner.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
