namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// An account of a partner platform (e.g. 12 for Steam) linked to the user: the partner's id
    /// and the user's id on that platform. The field names are the JSON keys.
    /// </summary>
    [System.Serializable]
    public class UserPartnerPartnerData
    {
        public int partner_id;
        public string partner_user;

        public int PartnerId => partner_id;
        public string PartnerUser => partner_user;

        public UserPartnerPartnerData(int partnerId, string partnerUser)
        {
            partner_id = partnerId;
            partner_user = partnerUser;
        }
    }
}
