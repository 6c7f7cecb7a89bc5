/*
 * Extends Unity's user-reporting platform so device metadata also carries the signed-in user's id
 * and the application version, and supplies a fixed mapping from profiler sampler names to the
 * metric names reported.
 */
using System.Collections.Generic;
using Unity.Cloud.UserReporting.Plugin;

namespace TM
{
    public class TMReportingPlatform : UnityUserReportingPlatform
    {
        public override IDictionary<string, string> GetDeviceMetadata()
        {
            IDictionary<string, string> metaData =  base.GetDeviceMetadata();
            // If user details are not yet available, a handler is subscribed that later writes the
            // id into this same dictionary, so the returned metadata can change after return; each
            // call adds another subscription.
            if (TorsaNix.Foundation.CoreApplication.Instance.OAuthGate?.UserDetails != null)
                metaData.Add("AsmodeeID", TorsaNix.Foundation.CoreApplication.Instance.OAuthGate?.UserDetails.UserId.ToString());
            else if (TorsaNix.Foundation.CoreApplication.Instance.OAuthGate != null)
            {
                TorsaNix.Foundation.CoreApplication.Instance.OAuthGate.OnUserDetailsUpdated += (userInfo) =>
                {
                    if (userInfo == null)
                        return;

                    metaData["AsmodeeID"] = userInfo.UserId.ToString();
                };
            }


            // The indexer overwrites any Version entry already in the base metadata instead of
            // throwing on a duplicate key.
            metaData["Version"] = LorvaTor.VersionModule.VersionManager.ApplicationVersionNumber.GetVersionStr();
            return metaData;
        }

        public override Dictionary<string, string> GetSamplerNames()
        {
            return new Dictionary<string, string>()
            {
                {"LateBehaviourUpdate", "Behaviors.LateUpdateInMilliseconds"},
                {"BehaviourUpdate", "Behaviors.UpdateInMilliseconds"},
                {"Camera.Render", "Camera.RenderInMilliseconds"},
                {"Overhead", "Engine.OverheadInMilliseconds"},
                {"WaitForRenderJobs", "Engine.WaitForRenderJobsInMilliseconds"},
                {"WaitForTargetFPS", "Engine.WaitForTargetFPSInMilliseconds"},
            };
        }
    }
}
