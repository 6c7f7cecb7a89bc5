/*
 * Holds application-wide settings in a Unity ScriptableObject asset, created from the asset menu:
 * a status controller reference, the component ids to monitor, a refresh interval, and a flag for
 * whether the infrastructure status check runs at launch.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;
using TorsaNix.UserInterface;
using TorsaNix.Utils;

namespace TorsaNix.Foundation
{
    [CreateAssetMenu(menuName = "Nordadex.net/CoreApplicationData")]
    public class CoreApplicationData : ScriptableObject
    {
        public InfrastructureStatusController InfrastructureStatusController;
        [Header("InfrastructureStatusMonitor")]
        [Tooltip("\"mjz52bwybg14\" is the is of \"Nordadex.net API\" component")]
        public List<string> InfrastructureStatusComponentIdsToMonitor = new List<string>() { "mjz52bwybg14" };
        public float InfrastructureStatusMonitoringRefreshInterval = 15.0f;
        /// <summary>
        /// Defaults to true.
        /// </summary>
        [Tooltip("If set to \"false\" your will have to call \"InfrastructureStatusMonitor.CheckInfrastructureStatus()\"")]
        public bool CheckInfrastructureStatusAtLaunchTime = true;
    }
}
