using System.Collections.Generic;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// The avatars a user may choose, by id, with the address of each one's image.
    /// </summary>
    public class GameAvatarGetListData
    {
        public Dictionary<int, string> Avatars { get; private set; } = new Dictionary<int, string>();

        public GameAvatarGetListData(GameAvatarGetListDataJson json)
        {
            foreach (var avatar in json?.data?.avatars ?? new GameAvatarGetListDataJson.Data.Avatar[0])
                Avatars[avatar.id] = avatar.image;
        }
    }
}
