/*
 * Renders a snapshot of infrastructure status, read from an InfrastructureStatusMonitor, onto UI
 * elements wired in the inspector. A caller invokes Setup with the monitor and an optional
 * DisplayedContent mask. Setup colors the overall indicator and copies the description. It then
 * fills three fixed pools of cells in order: components, incidents and scheduled maintenances.
 * Each pool is matched by index to the monitor's list, so surplus cells are hidden and surplus
 * list entries are not shown. Nothing refreshes on its own, so Setup must be called again whenever
 * the monitor's data should be redrawn.
 */
using TorsaNix.Network;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Setup dereferences every serialized reference below, including each cell's labels, with no
    /// null checks, so all of them must be assigned in the inspector before it is called.
    /// </summary>
    public class InfrastructureStatusController : MonoBehaviour
    {
        [Header("Status")]
        #pragma warning disable 0649
        [SerializeField] private Image _statusIndicator;
        [SerializeField] private TMP_Text _statusDescription;

        [Header("Component")]
        #pragma warning disable 0649
        [SerializeField] private GameObject _componentContainer;
        /// <summary>
        /// This is a fixed pool whose length caps how many components can appear: with 4 cells and
        /// 6 components, only the first 4 components are shown.
        /// </summary>
        [SerializeField] private ComponentCell[] _componentCells;

        [Header("Incident")]
        #pragma warning disable 0649
        [SerializeField] private GameObject _incidentContainer;
        [SerializeField] private IncidentCell[] _incidentCells;

        [Header("Scheduled Maintenance")]
        #pragma warning disable 0649
        [SerializeField] private GameObject _scheduledMaintenanceContainer;
        [SerializeField] private ScheduledMaintenanceCell[] _scheduledMaintenanceCells;

        /// <summary>
        /// The five colors form the severity scale shared by every section, rising from green
        /// through yellow and orange to red. Blue is used only for the overall Maintenance
        /// indicator.
        /// </summary>
        [Header("Colors")]
        #pragma warning disable 0649
        [SerializeField] private Color redColor;
        [SerializeField] private Color orangeColor;
        [SerializeField] private Color yellowColor;
        [SerializeField] private Color blueColor;
        [SerializeField] private Color greenColor;

        /// <summary>
        /// Cells are structs of references to scene objects. Copying a cell into a local copies
        /// only those references, so setting text or active state through the copy changes the
        /// shared scene objects.
        /// </summary>
        [Serializable]
        public struct ComponentCell
        {
            #pragma warning disable 0649
            public GameObject container;
            public TMP_Text nameLabel;
            public TMP_Text descriptionLabel;
            public TMP_Text statusLabel;
        }

        [Serializable]
        public struct IncidentCell
        {
            public GameObject container;
            public TMP_Text nameLabel;
            public TMP_Text descriptionLabel;
            public TMP_Text statusLabel;
        }

        /// <summary>
        /// Unlike the other cells, this one has a date label that is toggled on its own depending
        /// on whether the maintenance is upcoming.
        /// </summary>
        [Serializable]
        public struct ScheduledMaintenanceCell
        {
            public GameObject container;
            public TMP_Text nameLabel;
            public TMP_Text scheduledDateLabel;
            public TMP_Text descriptionLabel;
            public TMP_Text statusLabel;
        }

        /// <summary>
        /// These are bit flags so callers can combine sections: Component is 1, Incident is 2,
        /// ScheduledMaintenance is 4 and All is 7. Passing Component | Incident (3) hides the
        /// scheduled maintenance container.
        /// </summary>
        [Flags]
        public enum DisplayedContent
        {
            Component = 1 << 0,
            Incident = 1 << 1,
            ScheduledMaintenance = 1 << 2,
            All = Component | Incident | ScheduledMaintenance
        }

        /// <summary>
        /// The mask only toggles the three section containers, and cells inside a masked section
        /// are still filled. Every visible cell gets its text, color and active state overwritten,
        /// so a reused cell shows nothing from an earlier call.
        /// </summary>
        public void Setup(InfrastructureStatusMonitor infrastructureStatusMonitor, DisplayedContent displayedContent = DisplayedContent.All)
        {
            // An unrecognized indicator value falls back to green, the same color as None.
            switch (infrastructureStatusMonitor.StatusIndicator)
            {
                case InfrastructureStatusMonitor.StatusIndicatorType.None:
                    _statusIndicator.color = greenColor;
                    break;

                case InfrastructureStatusMonitor.StatusIndicatorType.Minor:
                    _statusIndicator.color = yellowColor;
                    break;

                case InfrastructureStatusMonitor.StatusIndicatorType.Major:
                    _statusIndicator.color = orangeColor;
                    break;

                case InfrastructureStatusMonitor.StatusIndicatorType.Critical:
                    _statusIndicator.color = redColor;
                    break;

                case InfrastructureStatusMonitor.StatusIndicatorType.Maintenance:
                    _statusIndicator.color = blueColor;
                    break;

                default:
                    _statusIndicator.color = greenColor;
                    break;
            }

            _statusDescription.text = infrastructureStatusMonitor.StatusDescription;

            // A section is shown only when it has entries and the mask selects it: zero components
            // hides it even when the mask is All.
            _componentContainer.SetActive(infrastructureStatusMonitor.Components.Count > 0 && displayedContent.HasFlag(DisplayedContent.Component));
            for (int index = 0; index < _componentCells.Length; index++)
            {
                ComponentCell cell = _componentCells[index];
                // Cells past the end of the list are deactivated: with 3 cells and 2 components,
                // cell 2 is hidden.
                if (index < infrastructureStatusMonitor.Components.Count)
                {
                    // The cell is activated explicitly because an earlier call with a shorter list
                    // may have hidden it.
                    cell.container.SetActive(true);

                    InfrastructureStatusMonitor.Component component = infrastructureStatusMonitor.Components[index];
                    cell.nameLabel.text = component.Name;
                    cell.descriptionLabel.text = component.Description;

                    switch (component.Status)
                    {
                        case InfrastructureStatusMonitor.Component.StatusType.Operational:
                            cell.statusLabel.text = "Operational";
                            cell.statusLabel.color = greenColor;
                            break;

                        case InfrastructureStatusMonitor.Component.StatusType.DegradedPerformance:
                            cell.statusLabel.text = "Degraded Performance";
                            cell.statusLabel.color = yellowColor;
                            break;

                        case InfrastructureStatusMonitor.Component.StatusType.PartialOutage:
                            cell.statusLabel.text = "Partial Outage";
                            cell.statusLabel.color = orangeColor;
                            break;

                        case InfrastructureStatusMonitor.Component.StatusType.MajorOutage:
                            cell.statusLabel.text = "Major Outage";
                            cell.statusLabel.color = redColor;
                            break;

                        case InfrastructureStatusMonitor.Component.StatusType.UnderMaintenance:
                            cell.statusLabel.text = "Under Maintenance";
                            cell.statusLabel.color = orangeColor;
                            break;

                        // Status values without a case show their enum name in white.
                        default:
                            cell.statusLabel.text = component.Status.ToString();
                            cell.statusLabel.color = Color.white;
                            break;
                    }
                }
                else
                {
                    cell.container.SetActive(false);
                }
            }

            _incidentContainer.SetActive(infrastructureStatusMonitor.Incidents.Count > 0 && displayedContent.HasFlag(DisplayedContent.Incident));
            for (int index = 0; index < _incidentCells.Length; index++)
            {
                IncidentCell cell = _incidentCells[index];
                if (index < infrastructureStatusMonitor.Incidents.Count)
                {
                    cell.container.SetActive(true);

                    InfrastructureStatusMonitor.Incident incident = infrastructureStatusMonitor.Incidents[index];
                    cell.nameLabel.text = incident.Name;

                    // Impact tints the incident name, while Status below colors its own label.
                    // Unlisted impacts reset the name to white so that a tint from a previous call
                    // does not linger on a reused cell.
                    switch (incident.Impact)
                    {
                        case InfrastructureStatusMonitor.Incident.ImpactType.Minor:
                            cell.nameLabel.color = yellowColor;
                            break;

                        case InfrastructureStatusMonitor.Incident.ImpactType.Major:
                            cell.nameLabel.color = orangeColor;
                            break;

                        case InfrastructureStatusMonitor.Incident.ImpactType.Critical:
                            cell.nameLabel.color = redColor;
                            break;

                        default:
                            cell.nameLabel.color = Color.white;
                            break;
                    }

                    switch (incident.Status)
                    {
                        case InfrastructureStatusMonitor.Incident.StatusType.Investigating:
                            cell.statusLabel.text = "Investigating";
                            cell.statusLabel.color = redColor;
                            break;

                        case InfrastructureStatusMonitor.Incident.StatusType.Identified:
                            cell.statusLabel.text = "Identified";
                            cell.statusLabel.color = orangeColor;
                            break;

                        case InfrastructureStatusMonitor.Incident.StatusType.Monitoring:
                            cell.statusLabel.text = "Monitoring";
                            cell.statusLabel.color = yellowColor;
                            break;

                        default:
                            cell.statusLabel.text = incident.Status.ToString();
                            cell.statusLabel.color = Color.white;
                            break;
                    }

                    // The description shows the body of the first entry in Updates. An empty list
                    // clears the label so a reused cell keeps no old text.
                    if (incident.Updates.Count > 0)
                    {
                        cell.descriptionLabel.text = incident.Updates[0].Body;
                    }
                    else
                    {
                        cell.descriptionLabel.text = "";
                    }
                }
                else
                {
                    cell.container.SetActive(false);
                }
            }

            _scheduledMaintenanceContainer.SetActive(infrastructureStatusMonitor.ScheduledMaintenances.Count > 0 && displayedContent.HasFlag(DisplayedContent.ScheduledMaintenance));
            for (int index = 0; index < _scheduledMaintenanceCells.Length; index++)
            {
                ScheduledMaintenanceCell cell = _scheduledMaintenanceCells[index];
                if (index < infrastructureStatusMonitor.ScheduledMaintenances.Count)
                {
                    cell.container.SetActive(true);

                    InfrastructureStatusMonitor.ScheduledMaintenance scheduledMaintenance = infrastructureStatusMonitor.ScheduledMaintenances[index];
                    cell.nameLabel.text = scheduledMaintenance.Name;

                    // Impact colors the name with the same scale and white fallback used for
                    // incidents.
                    switch (scheduledMaintenance.Impact)
                    {
                        case InfrastructureStatusMonitor.ScheduledMaintenance.ImpactType.Minor:
                            cell.nameLabel.color = yellowColor;
                            break;

                        case InfrastructureStatusMonitor.ScheduledMaintenance.ImpactType.Major:
                            cell.nameLabel.color = orangeColor;
                            break;

                        case InfrastructureStatusMonitor.ScheduledMaintenance.ImpactType.Critical:
                            cell.nameLabel.color = redColor;
                            break;

                        default:
                            cell.nameLabel.color = Color.white;
                            break;
                    }

                    // Scheduled stays white, In Progress turns orange and Verifying turns green.
                    switch (scheduledMaintenance.Status)
                    {
                        case InfrastructureStatusMonitor.ScheduledMaintenance.StatusType.Scheduled:
                            cell.statusLabel.text = "Scheduled";
                            cell.statusLabel.color = Color.white;
                            break;

                        case InfrastructureStatusMonitor.ScheduledMaintenance.StatusType.InProgress:
                            cell.statusLabel.text = "In Progress";
                            cell.statusLabel.color = orangeColor;
                            break;

                        case InfrastructureStatusMonitor.ScheduledMaintenance.StatusType.Verifying:
                            cell.statusLabel.text = "Verifying";
                            cell.statusLabel.color = greenColor;
                            break;

                        default:
                            cell.statusLabel.text = scheduledMaintenance.Status.ToString();
                            cell.statusLabel.color = Color.white;
                            break;
                    }

                    // The date line appears only for upcoming maintenance. It is built from
                    // ScheduledFor's abbreviated month and two-digit day plus a 24-hour start–end
                    // range, and ScheduledUntil contributes only its time. Month names follow the
                    // current culture.
                    if (scheduledMaintenance.IsUpcoming)
                    {
                        cell.scheduledDateLabel.text = $"Scheduled for {scheduledMaintenance.ScheduledFor:MMM dd}, " +
                                                       $"{scheduledMaintenance.ScheduledFor:HH:mm}-{scheduledMaintenance.ScheduledUntil:HH:mm}";
                        cell.scheduledDateLabel.gameObject.SetActive(true);
                    }
                    else
                    {
                        cell.scheduledDateLabel.gameObject.SetActive(false);
                    }

                    // The description follows the same first-update rule as incidents and is
                    // cleared when there are no updates.
                    if (scheduledMaintenance.Updates.Count > 0)
                    {
                        cell.descriptionLabel.text = scheduledMaintenance.Updates[0].Body;
                    }
                    else
                    {
                        cell.descriptionLabel.text = "";
                    }
                }
                else
                {
                    cell.container.SetActive(false);
                }
            }
        }
    }
}
