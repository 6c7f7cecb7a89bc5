/*
 * Common entry point for requirement-change widgets, called by ChangeCardRequirementEffectUI on
 * the prefab it spawns.
 */
using UnityEngine;
using LorvaTor;
using TMPro;

public abstract class BaseEffectReqUI : MonoBehaviour
{
    //Methods
    public abstract void ConfigureEffectRequirementUI(ChangeRequirementEffect aChangeRequirementEffect);
}
