/*
 * Coordinates Unity user reports through static state, so only one report is built or sent at a
 * time. CreateUserReport configures the client and can take screenshots. In the client's callback
 * it fills the report with the save file, stack trace, error code and platform/version dimensions,
 * then stores it in CurrentUserReport. SubmitUserReport sends that report, either at once or
 * later, and its completion clears both the report and the submitting flag. The two flags checked
 * by CanCreateANewReport keep creation and submission from overlapping, and CancelUserReport
 * discards a report that was built but not sent.
 */
using System;
using System.Text;
using TorsaNix.Foundation;
using TorsaNix.Network;
using LorvaTor;
using LorvaTor.VersionModule;
using TerraformingMarsProto;
using Unity.Cloud.UserReporting;
using Unity.Cloud.UserReporting.Plugin;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

namespace TM
{
    public static class TMUserReporting
    {
        public static UserReport CurrentUserReport { get; private set;}
        
        private static bool _isSubmitting = false;
        private static bool _isCreatingUserReport = false;
        private static TMReportingPlatform _tmReportingPlatform = null;

        static TMUserReporting()
        {
            // A static constructor runs only once, on first use of the class, so when reporting is
            // not allowed at that moment this setup, including the platform instance, is never
            // performed later.
            if (!IsUserReportingAllowed())
                return;

            if (Object.FindObjectOfType<EventSystem>() == null)
            {
                GameObject go = new GameObject("EventSystem");
                go.AddComponent<EventSystem>();
                go.AddComponent<StandaloneInputModule>();
            }

            string uri = string.Format("https://userreporting.cloud.unity3d.com/api/userreporting/projects/{0}/ping", UnityUserReporting.CurrentClient.ProjectIdentifier);
            // Sends a ping to the project's reporting endpoint with empty progress and result
            // callbacks, so its outcome is ignored.
            UnityUserReporting.CurrentClient.Platform.Post(uri, "application/json", Encoding.UTF8.GetBytes("\"Ping\""), (upload, download) => {}, (result, bytes) => {});

            _tmReportingPlatform = new TMReportingPlatform();
        }

        public static void CancelUserReport()
        {
            CurrentUserReport = null;
            _isCreatingUserReport = false;
        }

        public static void CreateUserReport(string codeError, string message, string stackTrace, bool directlySubmit = true, bool takeScreenshot = true)
        {
            if (!CanCreateANewReport())
                return;

            // Set before any asynchronous work so further calls are refused until the report
            // callback, or CancelUserReport, clears it.
            _isCreatingUserReport = true;

            UnityUserReporting.Configure(_tmReportingPlatform);
            UnityUserReporting.CurrentClient.SendEventsToAnalytics = true;

            if (takeScreenshot)
            {
                UnityUserReporting.CurrentClient.TakeScreenshot(1024, 1024, (UserReportScreenshot s) => { });
                UnityUserReporting.CurrentClient.TakeScreenshot(64, 64,(UserReportScreenshot s) => {} );
            }

            UnityUserReporting.CurrentClient.CreateUserReport(br =>
            {
                // Check that the project id is set correctly.
                if (string.IsNullOrEmpty(br.ProjectIdentifier))
                {
                    Debug.LogWarning("The user report's project identifier is not set. Please setup cloud services using the Services tab or manually specify a project identifier when calling UnityUserReporting.Configure().");
                }

                UnityUserReporting.CurrentClient.IsSelfReporting = true;

                if (MonoSingleton<GameManager>.IsInstantiated && MonoSingleton<GameManager>.Instance.Game != null && MonoSingleton<GameManager>.Instance.Game.GameInfo?.LocalGameSave != null)
                {
                    LocalGameSave localSave = MonoSingleton<GameManager>.Instance.Game.GameInfo.LocalGameSave;
                    br.Attachments.Add(new UserReportAttachment(MonoSingleton<SaveGameManager>.Instance.GetCurrentLocalSaveName(localSave), MonoSingleton<SaveGameManager>.Instance.GetCurrentLocalSaveName(localSave) + ".txt", "application/octet-stream", localSave.GetBytes()));
                }

                // Encoding.UTF8.GetBytes throws on a null string, so callers must pass a non-null
                // stackTrace.
                br.Attachments.Add(new UserReportAttachment("Stacktrace.txt", "Stacktrace.txt", "text/plain", Encoding.UTF8.GetBytes(stackTrace)));
                string platform = "Unknown";
                string version = VersionManager.ApplicationVersionNumber.GetVersionStr();
                
                // Platform comes from the first device metadata entry named Platform and defaults
                // to Unknown. With platform P, version V and error code C, the dimensions become
                // P.V, P.V.C and P.C, plus ErrorCode C.
                foreach (var metaData in br.DeviceMetadata)
                {
                    if(metaData.Name == "Platform")
                    {
                        platform = metaData.Value;
                        break;
                    }
                }

                br.Dimensions.Add(new UserReportNamedValue("Platform.Version", platform + "." + version));

                CurrentUserReport = br;

                CurrentUserReport.Dimensions.Add(new UserReportNamedValue("ErrorCode", codeError));

                CurrentUserReport.Fields.Add(new UserReportNamedValue("ErrorCode", codeError));
                br.Dimensions.Add(new UserReportNamedValue("Platform.Version.ErrorCode", platform + "." + version + "." + codeError));
                br.Dimensions.Add(new UserReportNamedValue("Platform.ErrorCode", platform + "." + codeError));

                UserReportNamedValue title = new UserReportNamedValue() { Name = "Message", Value = message };
                CurrentUserReport.Fields.Add( title );

                // Cleared before submitting; SubmitUserReport then raises _isSubmitting, so
                // CanCreateANewReport stays false until the send completes.
                _isCreatingUserReport = false;

                if (directlySubmit)
                    SubmitUserReport();

            });
        }

        public static bool IsSubmitting()
        {
            return _isSubmitting;
        }

        public static bool CanCreateANewReport()
        {
            if (!IsUserReportingAllowed())
                return false;

            return !_isSubmitting && !_isCreatingUserReport;
        }

        public static bool IsUserReportingAllowed()
        {
            // Requires the core application to exist, the call to run on its main thread and the
            // player to be running.
            return CoreApplication.HasInstance && CoreApplication.Instance.IsMainThread && Application.isPlaying;
        }

        public static void SubmitUserReport()
        {
            if (_isSubmitting || CurrentUserReport == null)
                return;

            _isSubmitting = true;

            UnityUserReporting.CurrentClient.SendUserReport(CurrentUserReport, (uploadProgress, downloadProgress) => { }, (success, br2) =>
            {
                // Runs whether or not the send succeeded, so a failed report is dropped rather
                // than retried.
                CurrentUserReport = null;
                _isSubmitting = false;
            });
        }
    }
}
