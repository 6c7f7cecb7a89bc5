namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// A player the signed-in user met in a recent online game. The field names are the JSON keys.
    /// </summary>
    [System.Serializable]
    public class UserOnlineGameRecentOpponentsData
    {
        public int user_id;
        public string login_name;

        public int Id => user_id;
        public string LoginName => login_name;
    }
}
