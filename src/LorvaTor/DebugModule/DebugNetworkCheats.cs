/*
 * Debug actions in the network category that simulate rapid disconnection and reconnection from
 * the server. The start action runs a coroutine on the ApplicationManager singleton and keeps its
 * handle in a static field. The stop action halts it, and the coroutine clears the field itself
 * when it finishes, so at most one run is active.
 */
using System.Collections;
using UnityEngine;
using TorsaNix.Utils;
using System.Collections.Generic;
using LorvaTor.EltaVio;


namespace LorvaTor.DebugModule
{
    public static class DebugNetworkCheats
    {
        /// <summary>
        /// Non-null while a run is in progress.
        /// </summary>
        static Coroutine rapidDisconnectReconnectCoroutine;

        [DebugAttribute(EDebugCategory.Network, "Simulate Rapid Disconnection and Reconnection")]
        public static void RapidDisconnectReconnect(float timeBetweenDisconnectAndReconnect = 0.2f, int numberOfExecutions = 10)
        {
            // A call during a run is ignored, including its arguments.
            if (rapidDisconnectReconnectCoroutine == null)
            {
                rapidDisconnectReconnectCoroutine = ApplicationManager.Instance.StartCoroutine(RapidDisconnectReconnectCoroutine(timeBetweenDisconnectAndReconnect, numberOfExecutions));
            }
        }

        [DebugAttribute(EDebugCategory.Network, "Stop Simulating Rapid Disconnection and Reconnection")]
        public static void StopRapidDisconnectReconnect()
        {
            if (rapidDisconnectReconnectCoroutine != null)
            {
                ApplicationManager.Instance.StopCoroutine(rapidDisconnectReconnectCoroutine);
                rapidDisconnectReconnectCoroutine = null;
            }
        }

        static IEnumerator RapidDisconnectReconnectCoroutine(float timeBetweenDisconnectAndReconnect, int numberOfExecutions)
        {
            AsmoLogger.Debug("NetworkCheats", "QuickDisconnectReconnect: Begin");

            // Each pass disconnects, waits, reconnects and waits; with the defaults, 10 × (0.2 +
            // 0.2) s is about 4 s. WaitForSeconds uses scaled time, so the run stalls while
            // Time.timeScale is 0.
            for (int i = 0; i < numberOfExecutions; ++i)
            {
                AsmoLogger.Debug("NetworkCheats", "QuickDisconnectReconnect: Try: " + i + " ");

                AsmodeeManager.Instance.ServerConnectionHandler.ServerConnection.Disconnect(false);

                yield return new WaitForSeconds(timeBetweenDisconnectAndReconnect);

                AsmodeeManager.Instance.ServerConnectionHandler.ServerConnection.Reconnect();

                yield return new WaitForSeconds(timeBetweenDisconnectAndReconnect);
            }

            AsmoLogger.Debug("NetworkCheats", "QuickDisconnectReconnect: End");

            // Not reached when the run is stopped early; StopRapidDisconnectReconnect clears the
            // handle in that case.
            rapidDisconnectReconnectCoroutine = null;
        }
    }
}
