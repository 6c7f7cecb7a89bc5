namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// A user's rank in one online game: games played, rank, karma and score, and whether the
    /// ranking is established or still provisional (null when not known).
    /// </summary>
    public class UserRankGetUserRankData
    {
        public int Id { get; private set; }
        public string Name { get; private set; }
        public int NbGames { get; private set; }
        public int Rank { get; private set; }
        public int Karma { get; private set; }
        public int Score { get; private set; }
        public RankingType? FlagType { get; private set; }

        public UserRankGetUserRankData(int id, string name, int nbGames, int rank, int karma, int score, RankingType? flagType)
        {
            Id = id;
            Name = name;
            NbGames = nbGames;
            Rank = rank;
            Karma = karma;
            Score = score;
            FlagType = flagType;
        }

        //! The rank of a searched user in one of its online games; the score is the rank score truncated
        public UserRankGetUserRankData(int userId, string loginName, UserSearchResult.OnlineGame game)
            : this(userId, loginName, game.nbgames, game.rank, game.karma, (int)game.rankscore, null)
        {
        }
    }
}
