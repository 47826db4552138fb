/*
 * Plays a random station from a RadioManager and keeps the UI and audio effects in step with
 * whichever RadioPlayer is current. Play unsubscribes from the previous player, asks the manager
 * for a player, points the shared GUIAudioFilter at that player's components, reapplies its stored
 * settings, then subscribes to the player's events. Stop stops all stations, restores the idle UI
 * and unsubscribes. Errors schedule another Play, so a failing station is replaced by a new
 * random one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Crosstales.Radio.Demo
{
    /// <summary>Allows to play random radio stations.</summary>
    public class GUIPlayRandomRadio : MonoBehaviour
    {

        #region Variables

        public RadioManager Manager;

        public GUIAudioFilter Filter;

        public Image MainImage;

        public Color32 PlayColor = new Color32(0, 255, 0, 64);

        public Text Station;

        public Sprite NextSprite, RadioSprite;

        public Button PlayBtn;

        public GameObject StopBtn, RadioStationText, RadioStationBackground;


        Color32 color;

        /// <summary>
        /// Holds the player returned by the most recent successful Play. OnDestroy and Stop
        /// unsubscribe from this one.
        /// </summary>
        RadioPlayer rp;

        private const string elapsedStopped = "stopped";

        #endregion


        #region MonoBehaviour methods

        void Start()
        {
            // With no network, the Play button component is disabled so it cannot start a station.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                PlayBtn.enabled = false;
                StopBtn.SetActive(false);
            }

            // Saved before any tint so Stop can restore it.
            color = MainImage.color;
            Station.text = "Radio Station";
            StopBtn.SetActive(false);
            RadioStationText.SetActive(false);
            RadioStationBackground.SetActive(false);
        }

        void OnDestroy()
        {
            if (rp != null)
            {
                rp.AudioPlayTimeEvent -= AudioPlayTime;
                rp.BufferingProgressEvent -= BufferingProgress;
                rp.ErrorInfoEvent -= ErrorInfo;
            }
        }

        #endregion


        #region Public methods

        public void Play()
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                // The previous player's events are dropped before the next one is subscribed.
                if (rp != null)
                {
                    rp.AudioPlayTimeEvent -= AudioPlayTime;
                    rp.BufferingProgressEvent -= BufferingProgress;
                    rp.ErrorInfoEvent -= ErrorInfo;
                }
                rp = Manager.PlayRandom(true, true);
                // PlayRandom may return null, in which case the UI stays as it was.
                if (rp != null)
                {
                    if (Filter != null)
                    {
                        Filter.Source = rp.gameObject.GetComponent<AudioSource>();
                        Filter.ReverbFilter = rp.gameObject.GetComponent<AudioReverbFilter>();
                        Filter.ChorusFilter = rp.gameObject.GetComponent<AudioChorusFilter>();
                        Filter.EchoFilter = rp.gameObject.GetComponent<AudioEchoFilter>();
                        Filter.DistortionFilter = rp.gameObject.GetComponent<AudioDistortionFilter>();
                        Filter.LowPassFilter = rp.gameObject.GetComponent<AudioLowPassFilter>();
                        Filter.HighPassFilter = rp.gameObject.GetComponent<AudioHighPassFilter>();
                        // Reapplying after the swap carries the chosen effect settings over to
                        // each new station.
                        Filter.ApplyFilters();
                    }

                    MainImage.color = PlayColor;
                    Station.text = rp.Station.Name;
                    // The play button now shows NextSprite, and pressing it again calls Play and
                    // switches to another random station.
                    PlayBtn.image.overrideSprite = NextSprite;
                    StopBtn.SetActive(true);
                    RadioStationText.SetActive(true);
                    RadioStationBackground.SetActive(true);

                    rp.AudioPlayTimeEvent += AudioPlayTime;
                    rp.BufferingProgressEvent += BufferingProgress;
                    rp.ErrorInfoEvent += ErrorInfo;
                }
            }
        }

        public void Stop()
        {
            // Stop does nothing while offline, matching Play, which also does nothing without a
            // connection.
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                Manager.StopAll();
                MainImage.color = color;
                Station.text = "Radio Station";
                PlayBtn.image.overrideSprite = RadioSprite;
                StopBtn.SetActive(false);
                RadioStationText.SetActive(false);
                RadioStationBackground.SetActive(false);

                if (rp != null)
                {
                    rp.AudioPlayTimeEvent -= AudioPlayTime;
                    rp.BufferingProgressEvent -= BufferingProgress;
                    rp.ErrorInfoEvent -= ErrorInfo;
                }
            }
        }

        public void AudioPlayTime(float playtime)
        {
        }

        public void BufferingProgress(float progress)
        {
        }

        public void ErrorInfo(string info)
        {
            Debug.LogError("Error occoured => Playing next random station." + System.Environment.NewLine + info);

            // Retries by name after 0.1 seconds with a new random station. OnDisable cancels this
            // if it is still pending.
            Invoke("Play", 0.1f);
        }

        /// <summary>
        /// Cancels a pending retry so no station starts while this component is disabled.
        /// </summary>
        void OnDisable()
        {
            if (IsInvoking("Play"))
                CancelInvoke("Play");
        }

        #endregion
    }
}
