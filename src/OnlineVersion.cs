/*
 * Asset holding an integer application version to compare with a version published online.
 */
using UnityEngine;

public class OnlineVersion : ScriptableObject
{
    [Header("Online Version")]
    [Tooltip("Security Online Version Number To synchronyze all application")]
    public int OnlineApplicationVersion;
}
