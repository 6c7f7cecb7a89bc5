using System;
using System.Collections;
using UnityEngine.Networking;

/// <summary>
/// Checks that the network answers before something that needs it is opened.
/// </summary>
public static class WebChecker
{
    /// <summary>
    /// Coroutine that requests aUrl, then calls aOnSuccess when an answer came back without error,
    /// or aOnFailure otherwise.
    /// </summary>
    public static IEnumerator WebRequest(Action aOnSuccess, Action aOnFailure, string aUrl)
    {
        UnityWebRequest request = UnityWebRequest.Get(aUrl);
        yield return request.SendWebRequest();

        if (request.isNetworkError || request.isHttpError)
        {
            aOnFailure?.Invoke();
        }
        else
        {
            aOnSuccess?.Invoke();
        }
    }
}
