// Stand-in for the Epic Online Services store interface (namespace Epic.OnlineServices.Ecom): no offer
// can be fetched or bought without a connection, and every item asked about is not owned.
using System;
using Epic.OnlineServices.Platform;

namespace Epic.OnlineServices.Ecom
{
    public enum OwnershipStatus { NotOwned, Owned }

    public class CheckoutEntry
    {
        public string OfferId { get; set; }
    }

    public class CheckoutOptions
    {
        public EpicAccountId LocalUserId { get; set; }
        public CheckoutEntry[] Entries { get; set; }
    }

    public class CheckoutCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
    }

    public class QueryOffersOptions
    {
        public EpicAccountId LocalUserId { get; set; }
    }

    public class QueryOffersCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
    }

    public class GetOfferCountOptions
    {
        public EpicAccountId LocalUserId { get; set; }
    }

    public class CopyOfferByIdOptions
    {
        public EpicAccountId LocalUserId { get; set; }
        public string OfferId { get; set; }
    }

    public class CatalogOffer
    {
        public string TitleText { get; set; }
        public string DescriptionText { get; set; }
        public string CurrencyCode { get; set; }
        public ulong CurrentPrice64 { get; set; }
    }

    public class GetOfferItemCountOptions
    {
        public EpicAccountId LocalUserId { get; set; }
        public string OfferId { get; set; }
    }

    public class CopyOfferItemByIndexOptions
    {
        public EpicAccountId LocalUserId { get; set; }
        public string OfferId { get; set; }
        public uint ItemIndex { get; set; }
    }

    public class CatalogItem
    {
        public string Id { get; set; }
    }

    public class QueryOwnershipOptions
    {
        public EpicAccountId LocalUserId { get; set; }
        public string[] CatalogItemIds { get; set; }
    }

    public class ItemOwnership
    {
        public string Id { get; set; }
        public OwnershipStatus OwnershipStatus { get; set; }
    }

    public class QueryOwnershipCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
        public ItemOwnership[] ItemOwnership { get; set; }
    }

    public class EcomInterface
    {
        private readonly PlatformInterface m_Platform;

        internal EcomInterface(PlatformInterface platform) { m_Platform = platform; }

        public void Checkout(CheckoutOptions options, object clientData, Action<CheckoutCallbackInfo> completionDelegate)
        {
            m_Platform.Post(() => completionDelegate(new CheckoutCallbackInfo { ResultCode = Result.NoConnection, ClientData = clientData }));
        }

        public void QueryOffers(QueryOffersOptions options, object clientData, Action<QueryOffersCallbackInfo> completionDelegate)
        {
            m_Platform.Post(() => completionDelegate(new QueryOffersCallbackInfo { ResultCode = Result.NoConnection, ClientData = clientData }));
        }

        /// <summary>
        /// This always returns 0, whatever the options, while the SDK counts the offers that an
        /// earlier successful QueryOffers cached for that user.
        /// </summary>
        public uint GetOfferCount(GetOfferCountOptions options) { return 0; }

        public Result CopyOfferById(CopyOfferByIdOptions options, out CatalogOffer outOffer)
        {
            outOffer = null;
            return Result.NotFound;
        }

        public uint GetOfferItemCount(GetOfferItemCountOptions options) { return 0; }

        public Result CopyOfferItemByIndex(CopyOfferItemByIndexOptions options, out CatalogItem outItem)
        {
            outItem = null;
            return Result.NotFound;
        }

        /// <summary>Answers for every item asked about: not owned.</summary>
        public void QueryOwnership(QueryOwnershipOptions options, object clientData, Action<QueryOwnershipCallbackInfo> completionDelegate)
        {
            // LocalUserId is never read and the answer is always Success here, while the SDK asks
            // the backend about the logged-in user's items. A null id list gives an empty answer.
            string[] ids = options.CatalogItemIds ?? new string[0];
            ItemOwnership[] ownership = Array.ConvertAll(ids, id => new ItemOwnership { Id = id, OwnershipStatus = OwnershipStatus.NotOwned });
            m_Platform.Post(() => completionDelegate(new QueryOwnershipCallbackInfo { ResultCode = Result.Success, ClientData = clientData, ItemOwnership = ownership }));
        }
    }
}
