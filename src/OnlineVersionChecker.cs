/*
 * Fetches a JSON file from a configured URL and reads the version stored under the key named after
 * the current configuration type. GetOnlineVersion answers from the cached value once a fetch has
 * succeeded. Otherwise it starts a coroutine and first stops any fetch already running, whose
 * callback then never fires. HasLatestVersion builds on it, reporting success and whether the
 * server version is no greater than the local OnlineVersion asset's number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LorvaTor;
using Newtonsoft.Json;
using UnityEngine;

public class OnlineVersionChecker : MonoBehaviour
{
    [SerializeField]
    [Tooltip("URL of the bucket where we can fetch the OnlineVersion data.")]
    protected string _BucketURL = "https://version-data.example/";

    [SerializeField]
    [Tooltip("Name of the file storing data of online version.")]
    protected string _FileName = "OnlineVersion.json";

    protected bool m_AreDataAcquired = false;

    /// <summary>
    /// Stays -1 until a fetch succeeds; callers also receive -1 on failure.
    /// </summary>
    private int m_ServerVersion = -1;

    private Coroutine m_fetchJSONDataCoroutine = null;

    public void HasLatestVersion(Action<bool, bool> callback)
    {
        GetOnlineVersion((bool success, int version) => HasLatestVersionCallback(success, version, callback));
    }

    /// <summary>
    /// True while a fetch coroutine runs; it is cleared when the fetch finishes or is aborted.
    /// </summary>
    public bool IsCheckingOnlineVersion()
    {
        return (m_fetchJSONDataCoroutine != null);
    }

    private void HasLatestVersionCallback(bool success, int version, Action<bool, bool> aCallback)
    {
        if (aCallback != null)
        {
            // Up to date means server <= local: server 5 with local 5 gives true, server 6 gives
            // false, and a failed fetch always gives false.
            aCallback.Invoke(success, success && !(version > MonoSingleton<ApplicationManager>.Instance.OnlineVersion.OnlineApplicationVersion));
        }
    }

    public void GetOnlineVersion(Action<bool, int> aCallback)
    {
        // Once a fetch has succeeded, every later call answers at once without going back to the
        // network.
        if (m_AreDataAcquired)
        {
            if (aCallback != null)
            {
                aCallback.Invoke(true, m_ServerVersion);
            }
        }
        else
        {
            FetchJSONData(aCallback);
        }
    }

    public void AbordOnlineVersionCheck()
    {
        if (m_fetchJSONDataCoroutine != null)
        {
            StopCoroutine(m_fetchJSONDataCoroutine);
            m_fetchJSONDataCoroutine = null;
        }
    }

    private void FetchJSONData(Action<bool, int> aCallback)
    {
        if (m_fetchJSONDataCoroutine != null)
        {
            AbordOnlineVersionCheck();
        }

        m_fetchJSONDataCoroutine = StartCoroutine(FetchJSONDataCoroutine(aCallback));
    }

    private IEnumerator FetchJSONDataCoroutine(Action<bool, int> aCallback)
    {
        WWW www = new WWW(_BucketURL + _FileName);

        yield return www;

        // Network errors are logged and reported as failure.
        if (!String.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
            m_AreDataAcquired = false;
        }
        else
        {
            var jsonDico = JsonConvert.DeserializeObject<Dictionary<string, object>>(www.text);
            // A JSON null body deserializes to null and is reported as failure.
            if (jsonDico != null)
            {
                DecriptJson(jsonDico);
            }
        }

        // Failures pass -1 as the version; the handle is cleared only after the callback runs.
        aCallback?.Invoke(m_AreDataAcquired, m_AreDataAcquired ? m_ServerVersion : -1);
        m_fetchJSONDataCoroutine = null;
    }

    private void DecriptJson(Dictionary<string, object> aData)
    {
        string onlineVersionPropertyName;
        var configuration = LorvaTor.EltaVio.TerraformingMarsApplicationDelegate.Instance.Configuration;

        // The key is the configuration type's string form, so the file can hold one version per
        // configuration.
        onlineVersionPropertyName = configuration.configurationType.ToString();
        if (aData.ContainsKey(onlineVersionPropertyName))
        {
            // Parses the value's string form, so a JSON number and a numeric string both work; a
            // missing key leaves the flag false.
            m_ServerVersion = int.Parse(aData[onlineVersionPropertyName].ToString());
            m_AreDataAcquired = true;
        }
    }
}
