/// <summary>
/// Which cards a resource can be placed on; ThisCard is 0 and the default.
/// </summary>
public enum ECardResourceTarget
{
    ThisCard,
    AnyOfYourCards,
    AnyOpponentCard,
    AnyCard,
    AnotherOfYourCards
}
