using System;
using ProtoBuf;

namespace RentaBex.WelviNor.Plugin.Domain.GameState
{
    /// <summary>
    /// Where a tile goes: the board tile ID (-1 while no tile is chosen), the named location it
    /// is bound to (0 for none) and the tile type.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TilePlacementInfo
    {
        [ProtoMember(1, IsRequired = true)]
        public int TileID { get; set; }

        [ProtoMember(2)]
        public int TileLocationName { get; set; }

        [ProtoMember(3)]
        public int TileType { get; set; }

        public TilePlacementInfo()
        {
            TileID = -1;
        }

        public TilePlacementInfo(int aTileID, int aTileType)
        {
            TileID = aTileID;
            TileType = aTileType;
        }
    }
}
