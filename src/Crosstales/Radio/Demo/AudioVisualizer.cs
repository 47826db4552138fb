/*
 * Draws the FFT spectrum as a row of bars and a matching line. Start spawns one prefab for each
 * half of the analyzer's samples, placed one unit apart along x and parented here. Update lifts
 * each bar to its gained, clamped sample height, and lets it drop by Gravity each frame while the
 * new height is lower.
 */
using UnityEngine;

namespace Crosstales.Radio.Demo
{
   [RequireComponent(typeof(LineRenderer))]
   public class AudioVisualizer : MonoBehaviour
   {
      public FFTAnalyzer Analyzer;
      public GameObject VisualPrefab;

      public float Gain = 250f;
      public Vector3 Gravity;
      public Vector3 EndRotation;

      private LineRenderer lRenderer;
      private Transform tf;
      private Transform[] visualTransforms;
      private Vector3 visualPos;

      public AudioVisualizer()
      {
         Gravity = new Vector3(0f, 0.3f, 0f);
         EndRotation = Vector3.zero;
      }

      private void Awake()
      {
         lRenderer = GetComponent<LineRenderer>();
         tf = transform;
      }

      private void Start()
      {
         lRenderer.SetVertexCount(Analyzer.Samples.Length / 2);

         visualTransforms = new Transform[Analyzer.Samples.Length / 2];

         for (int ii = 0; ii < visualTransforms.Length; ii++)
         {
            GameObject cube = Instantiate(VisualPrefab, new Vector3(tf.position.x + ii, tf.position.y, tf.position.z), Quaternion.identity);

            visualTransforms[ii] = cube.GetComponent<Transform>();
            visualTransforms[ii].parent = tf;
         }

         tf.Rotate(EndRotation);
      }

      private void Update()
      {
         for (int ii = 0; ii < visualTransforms.Length; ii++)
         {
            // Higher bins get extra gain from ii^1.3, so bin 10 adds about 20 to Gain. The height
            // above this object is clamped to 0..240.
            visualPos.Set(visualTransforms[ii].position.x, tf.position.y + Mathf.Clamp(Analyzer.Samples[ii] * (Gain + Mathf.Pow(ii, 1.3f)), 0f, 240f), visualTransforms[ii].position.z);

            if (visualPos.y >= visualTransforms[ii].position.y)
            {
               visualTransforms[ii].position = visualPos;
            }
            else
            {
               visualTransforms[ii].position -= Gravity;
            }

            // The line follows the target height, not the falling bar.
            lRenderer.SetPosition(ii, visualPos);
         }
      }
   }
}
