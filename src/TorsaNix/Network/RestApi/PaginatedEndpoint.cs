using System;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// An endpoint whose answer comes page by page: the offset and limit end its URL, and each page's
    /// Next asks for the page after it, starting after its last element.
    /// </summary>
    public abstract class PaginatedEndpoint<TElement> : Endpoint<PaginatedResult<TElement>>
    {
        private int _offset;
        private readonly int _limit;

        //! A negative offset or limit leaves the server's default
        protected PaginatedEndpoint(int offset, int limit, OAuthGate oauthGate)
            : base(false, oauthGate)
        {
            _offset = offset;
            _limit = limit;
            _HttpMethod = "GET";
        }

        //! The URL without the offset and limit
        protected abstract string _BaseURL();

        protected void _BuildURL()
        {
            _URL = _BaseURL();
            if (_offset >= 0)
                _URL += "&offset=" + _offset;
            if (_limit >= 0)
                _URL += "&limit=" + _limit;
        }

        protected void _CompletePage(TElement[] elements, int total, bool hasNext, Action<PaginatedResult<TElement>, WebError> onCompletion)
        {
            Action<Action<PaginatedResult<TElement>, WebError>> next = null;
            if (hasNext)
            {
                int nextOffset = Math.Max(_offset, 0) + elements.Length;
                next = callback =>
                {
                    _offset = nextOffset;
                    _BuildURL();
                    Execute(callback);
                };
            }

            onCompletion?.Invoke(new PaginatedResult<TElement>(elements, total, next), null);
        }
    }
}
