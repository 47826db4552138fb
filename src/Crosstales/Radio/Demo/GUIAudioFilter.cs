/*
 * Keeps a set of audio effect settings (pitch, volume, reverb preset, chorus, echo, distortion,
 * low-pass and high-pass) and pushes them onto whichever AudioSource and filter components are
 * currently assigned. Each UI callback writes to the component when it is present, always stores
 * the value in its matching field, and for sliders updates a text label. Because the values are
 * stored, ApplyFilters can re-send every setting after the component references are swapped.
 * ResetFilters restores the field defaults through the same callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

namespace Crosstales.Radio.Demo
{
    /// <summary>Component to apply filters with the new Unity UI.</summary>
    public class GUIAudioFilter : MonoBehaviour
    {

        #region Variables

        public AudioSource Source;

        public AudioReverbFilter ReverbFilter;

        public AudioChorusFilter ChorusFilter;

        public AudioEchoFilter EchoFilter;

        public AudioDistortionFilter DistortionFilter;

        public AudioLowPassFilter LowPassFilter;

        public AudioHighPassFilter HighPassFilter;

        [HideInInspector]
        public float PitchValue = 1f;

        [HideInInspector]
        public float VolumeValue = 1f;

        [HideInInspector]
        public float DistortionValue = 0.5f;

        [HideInInspector]
        public float LowpassValue = 5000f;

        [HideInInspector]
        public float HighpassValue = 5000f;

        [HideInInspector]
        public bool ChorusEnabled = false;

        [HideInInspector]
        public bool EchoEnabled = false;

        [HideInInspector]
        public bool DistortionEnabled = false;

        [HideInInspector]
        public bool LowpassEnabled = false;

        [HideInInspector]
        public bool HighpassEnabled = false;

        [HideInInspector]
        public AudioReverbPreset ReverbPreset;

        public Text Distortion;

        public Text Lowpass;

        public Text Highpass;

        public Text Volume;

        public Text Pitch;

        /// <summary>
        /// Start fills this with every AudioReverbPreset value in enum order, so a dropdown index
        /// maps straight to a preset. All preset lookups depend on Start having run.
        /// </summary>
        private List<AudioReverbPreset> reverbPresets = new List<AudioReverbPreset>();

        #endregion


        #region MonoBehaviour methods

        private void Start()
        {
            foreach (AudioReverbPreset rp in Enum.GetValues(typeof(AudioReverbPreset)))
            {
                reverbPresets.Add(rp);
            }

            // Index 0 is the first declared preset, and ResetFilters uses it as well.
            ReverbPreset = reverbPresets[0];
        }

        #endregion


        #region Public methods

        /// <summary>
        /// Passes the same defaults as the field initializers (pitch and volume 1, distortion 0.5,
        /// both cutoffs 5000) through the public callbacks, so components, stored fields and labels
        /// all change together.
        /// </summary>
        public void ResetFilters()
        {
            if (ReverbFilter != null)
            {
                ReverbFilter.reverbPreset = reverbPresets[0];
            }

            ReverbPreset = reverbPresets[0];

            PitchChanged(1);
            VolumeChanged(1);
            ChorusFilterEnabled(false);
            EchoFilterEnabled(false);
            DistortionFilterEnabled(false);
            DistortionFilterChanged(0.5f);
            LowPassFilterEnabled(false);
            LowPassFilterChanged(5000);
            HighPassFilterEnabled(false);
            HighPassFilterChanged(5000);
        }

        /// <summary>
        /// Re-sends the stored values in the same order as ResetFilters. Call it after replacing
        /// Source or any filter reference so the new components pick up the current settings.
        /// </summary>
        public void ApplyFilters()
        {
            if (ReverbFilter != null)
            {
                ReverbFilter.reverbPreset = ReverbPreset;
            }

            PitchChanged(PitchValue);
            VolumeChanged(VolumeValue);
            ChorusFilterEnabled(ChorusEnabled);
            EchoFilterEnabled(EchoEnabled);
            DistortionFilterEnabled(DistortionEnabled);
            DistortionFilterChanged(DistortionValue);
            LowPassFilterEnabled(LowpassEnabled);
            LowPassFilterChanged(LowpassValue);
            HighPassFilterEnabled(HighpassEnabled);
            HighPassFilterChanged(HighpassValue);
        }

        /// <summary>
        /// The dropdown index must be below the preset count, because a larger index throws from
        /// the list lookup.
        /// </summary>
        public void ReverbFilterDropdownChanged(int index)
        {
            if (ReverbFilter != null)
            {
                ReverbFilter.reverbPreset = reverbPresets[index];
            }

            ReverbPreset = reverbPresets[index];
        }

        public void ChorusFilterEnabled(bool enabled)
        {
            if (ChorusFilter != null)
            {
                ChorusFilter.enabled = enabled;
            }

            ChorusEnabled = enabled;
        }

        public void EchoFilterEnabled(bool enabled)
        {
            if (EchoFilter != null)
            {
                EchoFilter.enabled = enabled;
            }

            EchoEnabled = enabled;
        }

        public void DistortionFilterEnabled(bool enabled)
        {
            if (DistortionFilter != null)
            {
                DistortionFilter.enabled = enabled;
            }

            DistortionEnabled = enabled;
        }

        /// <summary>
        /// The value is stored and shown even when no distortion component is assigned. The label
        /// is written without a null check, so Distortion must be set. A value of 0.5 shows as
        /// "0.50".
        /// </summary>
        public void DistortionFilterChanged(float value)
        {
            if (DistortionFilter != null)
            {
                DistortionFilter.distortionLevel = value;
            }

            DistortionValue = value;
            Distortion.text = value.ToString("0.00");
        }

        public void LowPassFilterEnabled(bool enabled)
        {
            if (LowPassFilter != null)
            {
                LowPassFilter.enabled = enabled;
            }

            LowpassEnabled = enabled;
        }

        /// <summary>
        /// Follows the same pattern as the distortion setter: the component is optional, but the
        /// Lowpass label must be assigned.
        /// </summary>
        public void LowPassFilterChanged(float value)
        {
            if (LowPassFilter != null)
            {
                LowPassFilter.cutoffFrequency = value;
            }

            LowpassValue = value;
            Lowpass.text = value.ToString(); //no 0.00 needed
        }

        public void HighPassFilterEnabled(bool enabled)
        {
            if (HighPassFilter != null)
            {
                HighPassFilter.enabled = enabled;
            }

            HighpassEnabled = enabled;
        }

        public void HighPassFilterChanged(float value)
        {
            if (HighPassFilter != null)
            {
                HighPassFilter.cutoffFrequency = value;
            }

            HighpassValue = value;
            Highpass.text = value.ToString(); //no 0.00 needed
        }

        /// <summary>
        /// Sets AudioSource.volume, which Unity uses on a 0 to 1 scale. The label shows two
        /// decimals, so 0.754 shows as "0.75".
        /// </summary>
        public void VolumeChanged(float value)
        {
            if (Source != null)
            {
                Source.volume = value;
            }

            VolumeValue = value;
            Volume.text = value.ToString("0.00");
        }

        /// <summary>
        /// A pitch of 1 plays at normal speed, and the value goes to AudioSource.pitch unchanged.
        /// </summary>
        public void PitchChanged(float value)
        {
            if (Source != null)
            {
                Source.pitch = value;
            }

            PitchValue = value;
            Pitch.text = value.ToString("0.00");
        }

        #endregion
    }
}
