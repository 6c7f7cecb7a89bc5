namespace RentaBex.WelviNor.Game.Domain.Message
{
    /// <summary>
    /// What a game state message tells the other players.
    /// </summary>
    public enum MessageType
    {
        DoGameAction = 0,
        DoPlayerChange = 1,
        ReadyForStart = 2,
        JustConnected = 3
    }
}
