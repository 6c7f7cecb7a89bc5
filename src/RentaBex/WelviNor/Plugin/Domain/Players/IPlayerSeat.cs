namespace RentaBex.WelviNor.Plugin.Domain.Players
{
    /// <summary>
    /// A seat at the table of a saved game.
    /// </summary>
    public interface IPlayerSeat
    {
    }
}
