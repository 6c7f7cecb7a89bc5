/*
 * A module that only runs the base initialization and reports a fixed description string.
 */
using UnityEngine;
using LorvaTor;

public class AudioModule : BaseModule
{
    protected override void Initialize()
    {
        base.Initialize();
    }

    public override string GetModuleDescription()
    {
        return "Contains the prefab and the needed parts to play sounds";
    }
}
