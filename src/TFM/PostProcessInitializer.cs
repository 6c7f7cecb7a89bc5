/*
 * Sets up post-processing for the camera on this object at Awake. On iPhone and Android the
 * post-process layer is disabled and the depth texture mode is left alone. On other platforms the
 * layer's enabled state and antialiasing come from the application's PostProcessQualitySettings,
 * and the camera renders a depth texture.
 */
using LorvaTor.EltaVio;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.Serialization;

namespace TFM
{
    public class PostProcessInitializer : MonoBehaviour
    {
        [FormerlySerializedAs("ppLayer")]
        [SerializeField]
        private PostProcessLayer _ppLayer;

        void Awake()
        {
            var parentCamera = GetComponent<Camera>();
            if (_ppLayer != null)
            {
                if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
                {
                    _ppLayer.enabled = false;
                }
                else
                {
                    TerraformingMarsApplicationDelegate.Instance.PostProcessQualitySettings.ApplyToPostProcessLayer(_ppLayer);
                }
            }
            if (parentCamera != null)
            {
                if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
                {
                    parentCamera.depthTextureMode = DepthTextureMode.Depth;
                }
            }
        }
    }
}
