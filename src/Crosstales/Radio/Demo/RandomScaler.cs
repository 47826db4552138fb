/*
 * Eases this object's scale toward random targets. On each change, timed like the rotator and
 * triggered by the first Update, it draws endScale between ScaleMin and the magnitude of ScaleMax.
 * When Uniform is set, all three axes share one value. Update then lerps from startScale to
 * endScale over roughly the new interval.
 */
using UnityEngine;

namespace Crosstales.Radio.Demo
{
   public class RandomScaler : MonoBehaviour
   {
      #region Variables

      public Vector3 ScaleMin;
      public Vector3 ScaleMax;

      public bool Uniform;

      public Vector2 ChangeInterval = new Vector2(10f, 45f);

      private Transform tf;

      private float elapsedTime;
      private float changeTime;
      private float lerpTime;
      private Vector3 startScale;
      private Vector3 endScale;

      #endregion

      public RandomScaler()
      {
         ScaleMin = Vector3.zero;
         ScaleMax = Vector3.one;
      }

      #region MonoBehaviour methods

      private void Start()
      {
         tf = transform;

         elapsedTime = changeTime = UnityEngine.Random.Range(ChangeInterval.x, ChangeInterval.y);
         startScale = tf.localScale;
      }

      private void Update()
      {
         elapsedTime += Time.deltaTime;

         if (elapsedTime > changeTime)
         {
            if (Uniform)
            {
               endScale.x = endScale.y = endScale.z = UnityEngine.Random.Range(ScaleMin.x, Mathf.Abs(ScaleMax.x));
            }
            else
            {
               endScale.x = UnityEngine.Random.Range(ScaleMin.x, Mathf.Abs(ScaleMax.x));
               endScale.y = UnityEngine.Random.Range(ScaleMin.y, Mathf.Abs(ScaleMax.y));
               endScale.z = UnityEngine.Random.Range(ScaleMin.z, Mathf.Abs(ScaleMax.z));
            }

            changeTime = UnityEngine.Random.Range(ChangeInterval.x, ChangeInterval.y);
            // Resetting lerpTime restarts the ease from the current startScale.
            lerpTime = elapsedTime = 0;
         }

         tf.localScale = Vector3.Lerp(startScale, endScale, lerpTime);

         if (lerpTime < 1)
         {
            // The step size makes the lerp reach 1 about 0.1 s before the next change, so a
            // changeTime of 10 finishes in 9.9 s.
            lerpTime += Time.deltaTime / (changeTime - 0.1f);
         }
         else
         {
            // Once the lerp finishes, the reached scale becomes the start point of the next ease.
            startScale = tf.localScale;
         }
      }

      #endregion
   }
}
