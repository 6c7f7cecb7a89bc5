/*
 * Maps each quality level to a post-process profile and an antialiasing mode. SetQualityLevel,
 * called at Awake and by the quality panel, swaps the volume's shared profile.
 * ApplyToPostProcessLayer sets a layer's enabled state and antialiasing from Unity's current
 * quality level.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

namespace TFM
{
    public class PostProcessQualitySettings : MonoBehaviour
    {
        [Serializable]
        public struct PostProcessQuality
        {
            public PostProcessProfile Profile;
            public PostProcessLayer.Antialiasing Antialiasing;
        }

        [SerializeField]
        private PostProcessVolume _volume;
        [SerializeField]
        private PostProcessQuality[] Qualities = new PostProcessQuality[3];

        private void Awake()
        {
            SetQualityLevel(QualitySettings.GetQualityLevel());
        }

        public void SetQualityLevel(int level)
        {
            // Out-of-range levels are clamped, e.g. level 5 with three entries uses index 2.
            level = Mathf.Clamp(level, 0, Qualities.Length - 1);
            _volume.sharedProfile = Qualities[level].Profile;
        }

        public void ApplyToPostProcessLayer(PostProcessLayer layer)
        {
            int level = QualitySettings.GetQualityLevel();
            // This method does not clamp. A level without an entry or profile disables the layer,
            // and so does an antialiasing mode of None.
            if (level >= Qualities.Length || Qualities[level].Profile == null)
            {
                layer.enabled = false;
            }
            else
            {
                bool enabled = Qualities[level].Antialiasing != PostProcessLayer.Antialiasing.None;

                layer.enabled = enabled;

                layer.antialiasingMode = Qualities[level].Antialiasing;
            }
        }
    }
}
