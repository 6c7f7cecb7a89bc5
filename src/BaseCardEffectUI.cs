/*
 * Common entry point through which spawned effect prefabs are configured without the caller
 * knowing their concrete type.
 */
using LorvaTor;
using UnityEngine;

public abstract class BaseCardEffectUI : MonoBehaviour
{
    public abstract void ConfigureCardEffectUI(TM_CardEffect cardEffect);
}
