using Newtonsoft.Json;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Links partner accounts to the signed-in user and unlinks others, in one call; needs the
    /// private token.
    /// </summary>
    public class UserPartnerLinkUnlinkPartnersEndpoint : Endpoint
    {
        private static readonly string _endpoint = "/main/v1/user/me/partners";

        [System.Serializable]
        private class Body
        {
            public UserPartnerPartnerData[] link;
            public UserPartnerPartnerData[] unlink;
        }

        //! Either list may be null, which sends it empty
        public UserPartnerLinkUnlinkPartnersEndpoint(UserPartnerPartnerData[] link, UserPartnerPartnerData[] unlink, OAuthGate oauthGate = null)
            : base(true, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".User.Partner.LinkUnlinkPartners";

            _URL = _endpoint;
            _HttpMethod = "POST";
            _Body = JsonConvert.SerializeObject(new Body { link = link ?? new UserPartnerPartnerData[0], unlink = unlink ?? new UserPartnerPartnerData[0] });
        }
    }
}
