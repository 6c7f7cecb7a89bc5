/*
 * Enums for the report platform type, Default or Async, and for the states of a user report.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

[Serializable]
public enum UserReportingPlatformType
{
    Default,
    Async
}

public enum UserReportingState
{
    Idle,
    CreatingUserReport,
    ShowingForm,
    SubmittingForm
}
