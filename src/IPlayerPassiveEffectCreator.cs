/// <summary>
/// Builds a passive effect from the same player and card ids.
/// </summary>
public interface IPlayerPassiveEffectCreator
{
    PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs);
}
