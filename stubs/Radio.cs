// Stands in for the radio streaming package (namespace Crosstales.Radio: RadioPlayer,
// RadioManager, Helper). A plain stand-in: nothing is streamed; a station with a Url "plays" by
// counting frame time and raising the player's events.
using System;
using UnityEngine;

namespace Crosstales.Radio
{
    public class RadioStation
    {
        public string Name;
        public string Url;
    }

    public class RadioPlayer : MonoBehaviour
    {
        public RadioStation Station = new RadioStation();

        public event Action PlaybackStartEvent;
        public event Action PlaybackEndEvent;
        public event Action AudioStartEvent;
        public event Action AudioEndEvent;
        public event Action<float> AudioPlayTimeEvent;
        public event Action<float> BufferingProgressEvent;
        public event Action<string> ErrorInfoEvent;

        private bool playing;
        private bool ending;
        private string error;
        private float playTime;

        public bool Playback()
        {
            return playing;
        }

        // No Url: ErrorInfo on the next Update, as a stream reports its error after Play returns
        // (also while playing, which is how a failing stream shows up here).
        // Otherwise playback starts: PlaybackStart, buffer full, AudioStart.
        public void Play()
        {
            if (Station == null || string.IsNullOrEmpty(Station.Url))
            {
                error = "No Url for station '" + (Station == null ? null : Station.Name) + "'";
                return;
            }
            if (playing)
                return;

            EndPlayback();
            playing = true;
            playTime = 0f;
            PlaybackStartEvent?.Invoke();
            BufferingProgressEvent?.Invoke(1f);
            AudioStartEvent?.Invoke();
        }

        // Playback stops at once; its end events (AudioEnd, PlaybackEnd) come on the next Update,
        // as a stream winds down after the call. An error not yet reported is dropped with it.
        public void Stop()
        {
            error = null;
            if (playing)
            {
                playing = false;
                ending = true;
            }
        }

        void Update()
        {
            if (playing)
            {
                playTime += Time.deltaTime;
                AudioPlayTimeEvent?.Invoke(playTime);
            }
            EndPlayback();
            if (error != null)
            {
                string info = error;
                error = null;
                ErrorInfoEvent?.Invoke(info);
            }
        }

        private void EndPlayback()
        {
            if (ending)
            {
                ending = false;
                AudioEndEvent?.Invoke();
                PlaybackEndEvent?.Invoke();
            }
        }
    }

    public class RadioManager : MonoBehaviour
    {
        public RadioPlayer[] Players;

        // Stops the other players and plays a random one (src passes true, true); null when empty.
        public RadioPlayer PlayRandom(bool stopOthers, bool anyStation)
        {
            if (Players == null || Players.Length == 0)
                return null;

            RadioPlayer chosen = Players[UnityEngine.Random.Range(0, Players.Length)];
            foreach (RadioPlayer player in Players)
            {
                if (player != chosen)
                    player.Stop();
            }
            chosen.Play();
            return chosen;
        }

        public void StopAll()
        {
            if (Players == null)
                return;

            foreach (RadioPlayer player in Players)
                player.Stop();
        }
    }

    public static class Helper
    {
        public static string FormatSecondsToMinSec(float seconds)
        {
            int total = (int)seconds;
            return (total / 60).ToString("00") + ":" + (total % 60).ToString("00");
        }

        public static bool WindowsPlatform()
        {
            return OperatingSystem.IsWindows();
        }

        // h in degrees (0..360), s, v and a in 0..1.
        public static Color HSVToRGB(float h, float s, float v, float a)
        {
            float c = v * s;
            float hp = (h % 360f + 360f) % 360f / 60f;
            float x = c * (1f - Math.Abs(hp % 2f - 1f));
            float r = 0f, g = 0f, b = 0f;

            if (hp < 1f) { r = c; g = x; }
            else if (hp < 2f) { r = x; g = c; }
            else if (hp < 3f) { g = c; b = x; }
            else if (hp < 4f) { g = x; b = c; }
            else if (hp < 5f) { r = x; b = c; }
            else { r = c; b = x; }

            float m = v - c;
            return new Color(r + m, g + m, b + m, a);
        }
    }
}
