/*
 * Appends a callback to a DOTween sequence after a near-zero interval, so it lands just past the
 * current end; returns the sequence for chaining.
 */
using UnityEngine;
using DG.Tweening;

public static class TweenSettingsExtensions
{
    private static float MINIMUM_INTERVAL_TIME = 0.0000001f;

    public static Sequence AppendQueuedCallback(this Sequence aSequence, TweenCallback aCallback)
    {
        aSequence.AppendInterval(MINIMUM_INTERVAL_TIME);
        aSequence.AppendCallback(aCallback);
        return aSequence;
    }
}
