/*
 * Stores one static flag for the experimental debug menu. The toggle attribute pairs the setter
 * with IsHumanReplacedByAI as its getter, and the two comment attributes only show notes beside
 * it. The flag starts false and lasts for the process.
 */
using UnityEngine;
using LorvaTor;

public static class DebugExperimentalCheats
{
    private static bool _isHumanReplacedByAI = false;

    public static bool IsHumanReplacedByAI()
    {
        return _isHumanReplacedByAI;
    }

    [DebugAttribute(EDebugType.Toggle, EDebugCategory.Experimental, "Is Human Replaced By AI", "IsHumanReplacedByAI")]
    [DebugAttribute(EDebugType.Comment, EDebugCategory.Experimental, "Do not exceed x16 speed when playing with AIs")]
    [DebugAttribute(EDebugType.Comment, EDebugCategory.Experimental, "Must be enabled on every devices for online games. Do not speed-up when starting an online game.")]
    public static void ToggleIsHumanReplacedByAI(bool aValue)
    {
        _isHumanReplacedByAI = aValue;
    }
}
