namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// One line of a game's ranking: the player, its place, score and games played. The field
    /// names are the JSON keys.
    /// </summary>
    [System.Serializable]
    public class GameRanksFetchData
    {
        public int user_id;
        public string login_name;
        public int rank;
        public double rankscore;
        public int nbgames;

        public int Id => user_id;
        public string Name => login_name;
        public int Rank => rank;
        //! The rank score truncated
        public int Score => (int)rankscore;
        public int NbGames => nbgames;
    }
}
