/*
 * Drives a play/stop UI for one RadioPlayer. It subscribes to the player's playback, audio, time,
 * buffering and error events in Start and removes them in OnDestroy. Playback events swap the
 * buttons and tint MainImage. Audio start and end events track whether sound actually began, and
 * ErrorInfo uses that to choose between restarting the station after a short delay and giving up.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Crosstales.Radio.Demo
{
    /// <summary>Allows to play a single radio station.</summary>
    public class GUIPlayRadio : MonoBehaviour
    {

        #region Variables

        public RadioPlayer Radio;

        public GameObject PlayButton;

        public GameObject StopButton;

        public Image MainImage;

        public Color32 PlayColor = new Color32(0, 255, 0, 64);

        public Text Elapsed;

        public int Retries = 5;

        /// <summary>
        /// Counts automatic restarts. AudioPlayTime sets it back to 0 once a run passes 30 seconds,
        /// so only errors close together use up Retries.
        /// </summary>
        private int restartCounter = 0;

        /// <summary>
        /// True between AudioStart and AudioEnd, that is, while audio from the station is playing.
        /// </summary>
        private bool started = false;

        Color32 color;

        #endregion


        #region MonoBehaviour methods

        void Start()
        {
            Radio.PlaybackStartEvent += PlayBackStart;
            Radio.PlaybackEndEvent += PlayBackEnd;
            Radio.AudioStartEvent += AudioStart;
            Radio.AudioEndEvent += AudioEnd;
            Radio.AudioPlayTimeEvent += AudioPlayTime;
            Radio.BufferingProgressEvent += BufferingProgress;
            Radio.ErrorInfoEvent += ErrorInfo;

            PlayButton.SetActive(!Radio.Playback());
            StopButton.SetActive(Radio.Playback());

            if (Elapsed != null)
                Elapsed.text = "stopped";

            // Saves the original tint so PlayBackEnd can put it back after PlayColor was applied.
            color = MainImage.color;

            if (Radio.Playback())
                MainImage.color = PlayColor;
        }

        void OnDestroy()
        {
            Radio.PlaybackStartEvent -= PlayBackStart;
            Radio.PlaybackEndEvent -= PlayBackEnd;
            Radio.AudioStartEvent -= AudioStart;
            Radio.AudioEndEvent -= AudioEnd;
            Radio.AudioPlayTimeEvent -= AudioPlayTime;
            Radio.BufferingProgressEvent -= BufferingProgress;
            Radio.ErrorInfoEvent -= ErrorInfo;
        }

        #endregion


        #region Public methods

        public void Play()
        {
            Radio.Play();
        }

        public void Stop()
        {
            Radio.Stop();
        }

        #endregion


        public void PlayBackStart()
        {
            PlayButton.SetActive(false);
            StopButton.SetActive(true);
            MainImage.color = PlayColor;
        }

        public void PlayBackEnd()
        {
            PlayButton.SetActive(true);
            StopButton.SetActive(false);
            MainImage.color = color;

            if (Elapsed != null)
                Elapsed.text = "stopped";
        }

        private void AudioStart()
        {
            started = true;
        }

        private void AudioEnd()
        {
            started = false;
        }

        public void AudioPlayTime(float playtime)
        {
            if (Elapsed != null)
                Elapsed.text = Helper.FormatSecondsToMinSec(playtime);

            // For example, with Retries 5 a station that keeps failing quickly is restarted five
            // times and abandoned on the sixth error. Any run that passes 30 seconds clears the
            // count.
            if (playtime > 30)
                restartCounter = 0;
        }

        public void BufferingProgress(float progress)
        {
            // The "0%" format scales the fraction, so 0.42 shows as "Buffer: 42%".
            if (Elapsed != null)
                Elapsed.text = "Buffer: " + progress.ToString("0%");
        }

        public void ErrorInfo(string info)
        {
            // Resets the buttons, tint and elapsed text directly, before deciding whether to
            // retry.
            Stop();
            PlayBackEnd();

            if (started)
            {
                if (restartCounter < Retries)
                {
                    Debug.LogWarning("Error occoured -> Restarting station." + Environment.NewLine + info);

                    // Play is scheduled by name after 0.25 seconds, so renaming Play breaks the
                    // retry.
                    Invoke("Play", 0.25f);
                    restartCounter++;
                }
                else
                {
                    Debug.LogError("Restarting station failed more than " + Retries + " times - giving up!" + Environment.NewLine + info);
                }
            }
            else
            {
                Debug.LogError("Could not start the station '" + Radio.Station.Name + "' -> please try another station. " + Environment.NewLine + info);
            }
        }
    }
}
