/*
 * Builds one bar for each half of the analyzer's samples, spaced Width apart to the right or left
 * of this object and tinted by hue along the row. Each frame, Update sets every bar's local height
 * to its sample times Gain, while x and z stay at Width.
 */
using UnityEngine;

namespace Crosstales.Radio.Demo
{
   public class SpectrumVisualizer : MonoBehaviour
   {
      #region Variables

      public FFTAnalyzer Analyzer;
      public GameObject VisualPrefab;
      public float Width = 0.075f;
      public float Gain = 70f;
      public bool LeftToRight = true;


      private Transform tf;
      private Transform[] visualTransforms;
      private Vector3 visualPos;

      #endregion

      public SpectrumVisualizer()
      {
         visualPos = Vector3.zero;
      }


      #region MonoBehaviour Methods

      private void Start()
      {
         tf = transform;

         visualTransforms = new Transform[Analyzer.Samples.Length / 2];

         for (int ii = 0; ii < Analyzer.Samples.Length / 2; ii++)
         {
            GameObject cube;

            if (LeftToRight)
            {
               cube = Instantiate(VisualPrefab, new Vector3(tf.position.x + ii * Width, tf.position.y, tf.position.z), Quaternion.identity);
            }
            else
            {
               cube = Instantiate(VisualPrefab, new Vector3(tf.position.x - ii * Width, tf.position.y, tf.position.z), Quaternion.identity);
            }

            // Hue steps evenly over 360 degrees. With 128 bars that is 2.8125 degrees per bar, so
            // bar 64 sits at 180.
            cube.GetComponent<Renderer>().material.color = Helper.HSVToRGB(360f / (Analyzer.Samples.Length / 2) * ii, 1f, 1f, 1f);

            visualTransforms[ii] = cube.GetComponent<Transform>();
            visualTransforms[ii].parent = tf;
         }
      }

      private void Update()
      {
         for (int ii = 0; ii < visualTransforms.Length; ii++)
         {
            // This sets scale, not position, so bars grow from the prefab's pivot. A zero sample
            // gives a flat bar.
            visualPos.Set(Width, Analyzer.Samples[ii] * Gain, Width);
            visualTransforms[ii].localScale = visualPos;
         }
      }

      #endregion
   }
}
