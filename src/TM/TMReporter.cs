/*
 * Each frame, resets the user-reporting updater and starts it again as a coroutine on this
 * component.
 */
using Unity.Cloud.UserReporting.Plugin;
using UnityEngine;

namespace TM
{
    public class TMReporter : MonoBehaviour
    {
        private UnityUserReportingUpdater _reporterUpdater = new UnityUserReportingUpdater();

        private void Update()
        {
            _reporterUpdater.Reset();
            StartCoroutine(_reporterUpdater);
        }
    }
}
