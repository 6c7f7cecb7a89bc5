using System;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// One page of a paginated answer: its elements, the total count of all pages, and Next,
    /// which fetches the following page, or null on the last one.
    /// </summary>
    public class PaginatedResult<T>
    {
        public T[] Elements { get; private set; }
        public int TotalElement { get; private set; }
        public Action<Action<PaginatedResult<T>, WebError>> Next { get; private set; }

        public PaginatedResult(T[] elements, int totalElement, Action<Action<PaginatedResult<T>, WebError>> next)
        {
            Elements = elements ?? new T[0];
            TotalElement = totalElement;
            Next = next;
        }
    }
}
