/*
 * Each frame, fills Samples with the listener's spectrum for Channel, using FFTMode.
 */
using UnityEngine;

namespace Crosstales.Radio.Demo
{
   public class FFTAnalyzer : MonoBehaviour
   {
      #region Variables

      public int Channel;
      public FFTWindow FFTMode = FFTWindow.BlackmanHarris;
      /// <summary>
      /// Unity requires a power-of-two length from 64 to 8192. The visualizers use half of it.
      /// </summary>
      public float[] Samples = new float[256];

      #endregion


      #region Private methods

      private void Update()
      {
         AudioListener.GetSpectrumData(Samples, Channel, FFTMode);
      }

      #endregion
   }
}
