/*
 * Fetches a public status summary, turns it into typed component, incident and maintenance lists,
 * and shows it through an on-screen controller and toaster when something is wrong. Init must run
 * first, since it creates the lists that _ExtractData and _ResetData clear.
 * CheckInfrastructureStatus queues a fetch, and its coroutine either fills the public state from
 * the parsed JSON or resets it. The completion callback then either shows the display and starts a
 * repeating timer, or stops the timer and hides the display. Each timer tick re-enters
 * CheckInfrastructureStatus, and removal of the current toaster stops the timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using UnityEngine.Networking;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using TorsaNix.UserInterface;

namespace TorsaNix.Network
{
	public class InfrastructureStatusMonitor
	{
		/// <summary>
		/// Overall page status. Unknown is value 0, so StatusIndicator reads Unknown before any
		/// fetch and after _ResetData, and any indicator string not matched in _ExtractData also
		/// maps to it.
		/// </summary>
		public enum StatusIndicatorType
		{
			Unknown,
			None,
			Minor,
			Major,
			Critical,
			Maintenance
		}

		/// <summary>
		/// One monitored entry from the summary; only entries whose id is in the list given to Init
		/// are kept, and the id itself is not stored.
		/// </summary>
		public class Component
		{
			public enum StatusType
			{
				Unknown,
				Operational,
				DegradedPerformance,
				PartialOutage,
				MajorOutage,
				UnderMaintenance
			}

			public string Name { get; set; }
			public string Description { get; set; }
			public StatusType Status { get; set; }
		}

		/// <summary>
		/// An unresolved incident: _ExtractData skips any incident whose status is not
		/// investigating, identified or monitoring, so Status is never Unknown on instances it
		/// builds.
		/// </summary>
		public class Incident
		{
			public enum ImpactType
			{
				Unknown,
				None,
				Minor,
				Major,
				Critical
			}

			public enum StatusType
			{
				Unknown,
				Investigating,
				Identified,
				Monitoring
			}

			public ImpactType Impact { get; set; }
			public string Name { get; set; }
			public StatusType Status { get; set; }
			public List<IncidentUpdate> Updates { get; set; }
		}

		/// <summary>
		/// Only scheduled, in_progress and verifying entries are built by _ExtractData, so between
		/// them IsUpcoming and IsActive cover every instance it produces.
		/// </summary>
		public class ScheduledMaintenance
		{
			public enum ImpactType
			{
				Unknown,
				None,
				Maintenance,
				Minor,
				Major,
				Critical
			}

			public enum StatusType
			{
				Unknown,
				Scheduled,
				InProgress,
				Verifying
			}

			public ImpactType Impact { get; set; }
			public string Name { get; set; }
			public DateTime ScheduledFor { get; set; }
			public DateTime ScheduledUntil { get; set; }
			public StatusType Status { get; set; }

			public bool IsUpcoming { get { return Status == StatusType.Scheduled; } }
			public bool IsActive { get { return Status == StatusType.InProgress || Status == StatusType.Verifying; } }

			public List<IncidentUpdate> Updates { get; set; }
		}

		public class IncidentUpdate
		{
			public string Body { get; set; }
			public DateTime UpdatedAt { get; set; }
		}

		private const string _kModuleName = "InfrastructureStatusMonitor";
		
		public bool HasReceivedData { get; private set; }
		public StatusIndicatorType StatusIndicator { get; private set; }
		/// <summary>
		/// Only None counts as operational; a received indicator of Maintenance, or one that mapped
		/// to Unknown, reads false and makes CheckInfrastructureStatus show the display.
		/// </summary>
		public bool IsInfrastructureOperational { get { return (StatusIndicator == StatusIndicatorType.None); } }
		public string StatusDescription { get; private set; }

		public List<Component> Components { get; private set; }
		public List<Incident> Incidents;
		public List<ScheduledMaintenance> ScheduledMaintenances;

		/// <summary>
		/// Ids compared with each component's id in _ExtractData; the caller's list is kept by
		/// reference, so later changes to it affect filtering.
		/// </summary>
		private List<string> _componentIdsToMonitor;
		private Timer _monitoringTimer;
		/// <summary>
		/// Seconds between checks; StartMonitoringInfrastructureStatus multiplies by 1000 because
		/// Timer takes milliseconds.
		/// </summary>
		private float _monitoringInterval;

		private string _gameServerName;

		private Toaster _toaster;
		private InfrastructureStatusController _infrastructureStatusController;

		/// <summary>
		/// Must be called before CheckInfrastructureStatus, because the three lists created here
		/// are cleared on every fetch result. Calling it again replaces the lists, so references
		/// taken from the old ones stop being updated.
		/// </summary>
		public void Init(List<string> componentIdsToMonitor, float monitoringInterval)
		{
			_componentIdsToMonitor = componentIdsToMonitor;
			_monitoringInterval = monitoringInterval;

			Components = new List<Component>(_componentIdsToMonitor.Count);
			Incidents = new List<Incident>();
			ScheduledMaintenances = new List<ScheduledMaintenance>();
		}

		/// <summary>
		/// Starts an asynchronous fetch and decides the display in its completion callback, so
		/// nothing changes on screen before the request finishes. forceDisplay shows the display
		/// even when everything is operational, as long as data arrived.
		/// </summary>
		public void CheckInfrastructureStatus(bool forceDisplay = false)
		{
			AsmoLogger.Debug(_kModuleName, "CheckInfrastructureStatus " +
				((_toaster != null)?"[_toaster]":"") + " " +
				((_infrastructureStatusController != null)?"[_infrastructureStatusController]":""));

			RunInfrastructureStatusCheck(() => {
				if(HasReceivedData)
				{
					// With data received, the infrastructure operational and forceDisplay false,
					// nothing happens: a display already shown and a timer already running are
					// left as they are.
					if(!IsInfrastructureOperational || forceDisplay)
					{
						DisplayInfrastructureStatus();
						StartMonitoringInfrastructureStatus();
					}
				}
				else
				{
					// A failed fetch stops periodic checks and removes the toaster, so a network
					// error hides the display rather than leaving old data on it.
					StopMonitoringInfrastructureStatus();
					HideInfrastructureStatus();
				}
			});
		}

		/// <summary>
		/// Creates the controller and the toaster only once, but calls Setup on every call so the
		/// controller reads this monitor's current data again.
		/// </summary>
		private void DisplayInfrastructureStatus()
		{
			AsmoLogger.Debug(_kModuleName, "DisplayInfrastructureStatus " +
				((_toaster != null)?"[_toaster]":"") + " " +
				((_infrastructureStatusController != null)?"[_infrastructureStatusController]":""));

			if(_infrastructureStatusController == null)
			{
				_infrastructureStatusController = GameObject.Instantiate<InfrastructureStatusController>(CoreApplication.Instance.CoreApplicationData.InfrastructureStatusController);
			}

			_infrastructureStatusController.Setup(this, InfrastructureStatusController.DisplayedContent.All);

			if(_toaster == null)
			{
				var backgroundRectTransform = _infrastructureStatusController.transform as RectTransform;
				// The toaster is placed inside the controller's RectTransform, anchored
				// top-center; subscribing to its removal lets the timer stop when the toaster goes
				// away.
				_toaster = ToasterController.InstantiateToaster(backgroundRectTransform, true, ToasterController.Anchor.TopCenter);
				_toaster.OnToasterWillBeRemoved += OnToasterWillBeRemoved;
			}
		}

		private void HideInfrastructureStatus()
		{
			AsmoLogger.Debug(_kModuleName, "HideInfrastructureStatus " +
				((_toaster != null)?"[_toaster]":"") + " " +
				((_infrastructureStatusController != null)?"[_infrastructureStatusController]":""));

			if(_toaster != null)
			{
				_toaster.Dismiss();
				_toaster = null;
			}

			_infrastructureStatusController = null;
		}

		private void StartMonitoringInfrastructureStatus()
		{
			// Guarded so repeated displays reuse the running timer instead of adding another timer
			// and another Elapsed handler.
			if(_monitoringTimer == null)
			{
				AsmoLogger.Debug(_kModuleName, "StartMonitoringInfrastructureStatus " +
				((_toaster != null)?"[_toaster]":"") + " " +
				((_infrastructureStatusController != null)?"[_infrastructureStatusController]":""));

				// Example: an interval of 30 gives 30000 ms. System.Timers.Timer repeats by
				// default, so checks continue until StopMonitoringInfrastructureStatus runs.
				_monitoringTimer = new Timer(_monitoringInterval * 1000);
				_monitoringTimer.Elapsed += MonitoringTimerElapsed;
				_monitoringTimer.Enabled = true;
			}
		}

		private void StopMonitoringInfrastructureStatus()
		{
			if(_monitoringTimer != null)
			{
				AsmoLogger.Debug(_kModuleName, "StopMonitoringInfrastructureStatus " +
				((_toaster != null)?"[_toaster]":"") + " " +
				((_infrastructureStatusController != null)?"[_infrastructureStatusController]":""));

				// Nulling the field after disposal is what lets
				// StartMonitoringInfrastructureStatus create a fresh timer later.
				_monitoringTimer.Stop();
				_monitoringTimer.Dispose();
				_monitoringTimer = null;
			}
		}

		/// <summary>
		/// Runs on each timer tick with forceDisplay false, so later checks show the display only
		/// while the infrastructure is not operational.
		/// </summary>
		private void MonitoringTimerElapsed(object sender, ElapsedEventArgs e)
		{
			CheckInfrastructureStatus();
		}

		private void OnToasterWillBeRemoved(Toaster toaster)
		{
			// Acts only when the removed toaster is the one currently held in _toaster; a toaster
			// that was replaced or already released does not stop the timer.
			if(_toaster == toaster)
			{
				AsmoLogger.Debug(_kModuleName, "OnToasterWillBeRemoved " +
				((_toaster != null)?"[_toaster]":"") + " " +
				((_infrastructureStatusController != null)?"[_infrastructureStatusController]":""));

				StopMonitoringInfrastructureStatus();
			}
		}

		/// <summary>
		/// A timer tick only queues work on the application's event manager; the coroutine that
		/// performs the request is started later from that queued action on CoreApplication.
		/// </summary>
		private void RunInfrastructureStatusCheck(Action onCompletion)
		{
			CoreApplication.Instance.EventManager.QueueEvent(() => {		
				CoreApplication.Instance.StartCoroutine(_GetStatusPage((success, statusPageDataJson) => {

					// Success rebuilds all public data from the response; failure clears it and
					// sets HasReceivedData false, which the completion callback reads next.
					if(success)
						_ExtractData(statusPageDataJson);
					else
						_ResetData();

					onCompletion?.Invoke();

				}));
			});
		}

		/// <summary>
		/// Coroutine that performs the GET and reports (false, null) on an HTTP or network error,
		/// or (true, parsed data) otherwise.
		/// </summary>
		private IEnumerator _GetStatusPage(Action<bool,StatusPageDataJson> onCompletion)
		{
			var statusPageUri = new Uri("http://status.example/api/v2/summary.json");
			UnityWebRequest request = UnityWebRequest.Get(statusPageUri);

			yield return request.SendWebRequest();

			if(request.isHttpError || request.isNetworkError)
			{
				AsmoLogger.Warning(_kModuleName, "Status page not read: " + request.error);
				onCompletion?.Invoke(false, null);
			}
			else
			{
				// The whole body is parsed in one call and handed on as is; all interpretation of
				// its strings happens in _ExtractData.
				var statusPageDataJson = JsonUtility.FromJson<StatusPageDataJson>(request.downloadHandler.text);
				onCompletion?.Invoke(true, statusPageDataJson);
			}
		}

		private void _ExtractData(StatusPageDataJson statusPageDataJson)
		{
			HasReceivedData = true;

			// Maps the page indicator string; for example "major" becomes Major, and any unlisted
			// or null value falls to the default and becomes Unknown.
			switch(statusPageDataJson.status.indicator)
			{
				case "none":
					StatusIndicator = StatusIndicatorType.None;
					break;
				case "minor":
					StatusIndicator = StatusIndicatorType.Minor;
					break;
				case "major":
					StatusIndicator = StatusIndicatorType.Major;
					break;
				case "critical":
					StatusIndicator = StatusIndicatorType.Critical;
					break;
				case "maintenance":
					StatusIndicator = StatusIndicatorType.Maintenance;
					break;
				default:
					StatusIndicator = StatusIndicatorType.Unknown;
					break;
			}

			StatusDescription = statusPageDataJson.status.description;

			// Rebuilt on each success; entries keep the response's order, not the order of the
			// monitored ids, and a monitored id absent from the response simply yields no entry.
			Components.Clear();

			foreach(StatusPageDataJson.ComponentDataJson componentDataJson in statusPageDataJson.components)
			{
				if(_componentIdsToMonitor.Contains(componentDataJson.id))
				{
					var component = new Component();

					component.Name = componentDataJson.name;
					component.Description = componentDataJson.description;

					switch(componentDataJson.status)
					{
						case "operational":
							component.Status = Component.StatusType.Operational;
							break;
						case "degraded_performance":
							component.Status = Component.StatusType.DegradedPerformance;
							break;
						case "partial_outage":
							component.Status = Component.StatusType.PartialOutage;
							break;
						case "major_outage":
							component.Status = Component.StatusType.MajorOutage;
							break;
						case "under_maintenance":
							component.Status = Component.StatusType.UnderMaintenance;
							break;
						default:
							component.Status = Component.StatusType.Unknown;
							break;
					}

					Components.Add(component);
				}
			}

			Incidents.Clear();

			foreach(StatusPageDataJson.IncidentDataJson incidentDataJson in statusPageDataJson.incidents)
			{
				Incident.StatusType incidentStatus;

				// Incidents in any other status, such as resolved ones, are dropped before an
				// Incident is created.
				switch(incidentDataJson.status)
				{
					case "investigating":
						incidentStatus = Incident.StatusType.Investigating;
						break;
					case "identified":
						incidentStatus = Incident.StatusType.Identified;
						break;
					case "monitoring":
						incidentStatus = Incident.StatusType.Monitoring;
						break;
					default:
						continue; // Ignore "resolved" statuses.
				}

				var incident = new Incident();

				incident.Name = incidentDataJson.name;
				incident.Status = incidentStatus;

				switch(incidentDataJson.impact)
				{
					case "none":
						incident.Impact = Incident.ImpactType.None;
						break;
					case "minor":
						incident.Impact = Incident.ImpactType.Minor;
						break;
					case "major":
						incident.Impact = Incident.ImpactType.Major;
						break;
					case "critical":
						incident.Impact = Incident.ImpactType.Critical;
						break;
					default:
						incident.Impact = Incident.ImpactType.Unknown;
						break;
				}

				// Updates stays null when the incident has no updates, so readers have to expect
				// null rather than an empty list.
				if(incidentDataJson.incident_updates.Length > 0)
				{
					incident.Updates = new List<IncidentUpdate>(incidentDataJson.incident_updates.Length);

					foreach(StatusPageDataJson.IncidentUpdateDataJson incidentUpdate in incidentDataJson.incident_updates)
					{
						var update = new IncidentUpdate();

						update.Body = incidentUpdate.body;
						// If the timestamp carries a UTC offset, DateTime.Parse converts it to
						// local time, so UpdatedAt is in the device's time zone.
						update.UpdatedAt = DateTime.Parse(incidentUpdate.updated_at);

						incident.Updates.Add(update);
					}
				}

				Incidents.Add(incident);
			}

			ScheduledMaintenances.Clear();

			foreach(StatusPageDataJson.ScheduledMaintenanceDataJson scheduledMaintenanceDataJson in statusPageDataJson.scheduled_maintenances)
			{
				ScheduledMaintenance.StatusType scheduledMaintenance;

				// Same filtering as for incidents: only scheduled, in_progress and verifying
				// entries are kept, so completed maintenances never appear.
				switch(scheduledMaintenanceDataJson.status)
				{
					case "scheduled":
						scheduledMaintenance = ScheduledMaintenance.StatusType.Scheduled;
						break;
					case "in_progress":
						scheduledMaintenance = ScheduledMaintenance.StatusType.InProgress;
						break;
					case "verifying":
						scheduledMaintenance = ScheduledMaintenance.StatusType.Verifying;
						break;
					default:
						continue; // Ignore completed.
				}

				var scheduledMaintenanceData = new ScheduledMaintenance();

				scheduledMaintenanceData.Name = scheduledMaintenanceDataJson.name;
				scheduledMaintenanceData.Status = scheduledMaintenance;

				switch(scheduledMaintenanceDataJson.impact)
				{
					case "none":
						scheduledMaintenanceData.Impact = ScheduledMaintenance.ImpactType.None;
						break;
					case "maintenance":
						scheduledMaintenanceData.Impact = ScheduledMaintenance.ImpactType.Maintenance;
						break;
					case "minor":
						scheduledMaintenanceData.Impact = ScheduledMaintenance.ImpactType.Minor;
						break;
					case "major":
						scheduledMaintenanceData.Impact = ScheduledMaintenance.ImpactType.Major;
						break;
					case "critical":
						scheduledMaintenanceData.Impact = ScheduledMaintenance.ImpactType.Critical;
						break;
					default:
						scheduledMaintenanceData.Impact = ScheduledMaintenance.ImpactType.Unknown;
						break;
				}

				// Both bounds are parsed the same way as update timestamps.
				scheduledMaintenanceData.ScheduledFor = DateTime.Parse(scheduledMaintenanceDataJson.scheduled_for);
				scheduledMaintenanceData.ScheduledUntil = DateTime.Parse(scheduledMaintenanceDataJson.scheduled_until);

				// As with incidents, Updates is left null when there are no updates.
				if(scheduledMaintenanceDataJson.incident_updates.Length > 0)
				{
					scheduledMaintenanceData.Updates = new List<IncidentUpdate>(scheduledMaintenanceDataJson.incident_updates.Length);

					foreach(StatusPageDataJson.IncidentUpdateDataJson incidentUpdate in scheduledMaintenanceDataJson.incident_updates)
					{
						var update = new IncidentUpdate();

						update.Body = incidentUpdate.body;
						update.UpdatedAt = DateTime.Parse(incidentUpdate.updated_at);

						scheduledMaintenanceData.Updates.Add(update);
					}
				}

				ScheduledMaintenances.Add(scheduledMaintenanceData);
			}
		}

		/// <summary>
		/// Puts the monitor back in its no-data state; the lists are cleared, not replaced, so
		/// references to them stay valid but empty.
		/// </summary>
		private void _ResetData()
		{
			HasReceivedData = false;
			StatusIndicator = StatusIndicatorType.Unknown;
			StatusDescription = null;

			Components.Clear();
			Incidents.Clear();
			ScheduledMaintenances.Clear();
		}

		#region Private JSON classes

		/// <summary>
		/// Serializable mirror of the summary JSON; field names and nesting must match the response
		/// keys exactly, since JsonUtility maps by name and leaves unmatched fields at their
		/// defaults.
		/// </summary>
		[Serializable]
		internal class StatusPageDataJson
		{
			[Serializable]
			public class PageDataJson
			{
				public string name;
				public string url;
				public string time_zone;
				public string updated_at;
			}

			[Serializable]
			public class ComponentDataJson
			{
				public string created_at;
				public string description;
				public string id;
				public string name;
				public string page_id;
				public int position;
				public string status;
				public string updated_at;
			}

			[Serializable]
			public class IncidentDataJson
			{
				public string created_at;
				public string id;
				public string impact;
				public IncidentUpdateDataJson[] incident_updates;
				public string monitoring_at;
				public string name;
				public string page_id;
				public string resolved_at;
				public string shortlink;
				public string status;
				public string updated_at;
			}

			[Serializable]
			public class ScheduledMaintenanceDataJson
			{
				public string created_at;
				public string id;
				public string impact;
				public IncidentUpdateDataJson[] incident_updates;
				public string monitoring_at;
				public string name;
				public string page_id;
				public string resolved_at;
				public string scheduled_for;
				public string scheduled_until;
				public string shortlink;
				public string status;
				public string updated_at;
			}

			[Serializable]
			public class IncidentUpdateDataJson
			{
				public string body;
				public string created_at;
				public string display_at;
				public string id;
				public string incident_id;
				public string status;
				public string updated_at;
			}

			[Serializable]
			public class StatusDataJson
			{
				public string indicator;
				public string description;
			}

			/// <summary>
			/// Top-level keys of the response; _ExtractData reads components, incidents,
			/// scheduled_maintenances and status.
			/// </summary>
			public PageDataJson page;
			public ComponentDataJson[] components;
			public IncidentDataJson[] incidents;
			public ScheduledMaintenanceDataJson[] scheduled_maintenances;
			public StatusDataJson status;
		}

		#endregion
	}
}
