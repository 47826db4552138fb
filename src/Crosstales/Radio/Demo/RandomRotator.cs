/*
 * Spins this object at a random per-axis speed, rerolled at random intervals drawn from
 * ChangeInterval. Start sets elapsedTime equal to changeTime, so the first Update already rolls a
 * speed. Each roll picks a new interval and restarts the timer.
 */
using System;
using UnityEngine;

namespace Crosstales.Radio.Demo
{
   public class RandomRotator : MonoBehaviour
   {
      #region Variables

      public Vector3 Speed;

      public Vector2 ChangeInterval = new Vector2(10f, 45f);

      private Transform tf;

      private float elapsedTime;
      private float changeTime;
      private Vector3 speed;

      #endregion

      #region MonoBehaviour methods

      private void Start()
      {
         tf = transform;

         elapsedTime = changeTime = UnityEngine.Random.Range(ChangeInterval.x, ChangeInterval.y);
      }

      private void Update()
      {
         elapsedTime += Time.deltaTime;

         if (elapsedTime > changeTime)
         {
            // Each axis gets a value within plus or minus the magnitude of Speed on that axis, so
            // a Speed.x of -20 gives -20..20.
            speed.x = UnityEngine.Random.Range(-Mathf.Abs(Speed.x), Mathf.Abs(Speed.x));
            speed.y = UnityEngine.Random.Range(-Mathf.Abs(Speed.y), Mathf.Abs(Speed.y));
            speed.z = UnityEngine.Random.Range(-Mathf.Abs(Speed.z), Mathf.Abs(Speed.z));
            changeTime = UnityEngine.Random.Range(ChangeInterval.x, ChangeInterval.y);
            elapsedTime = 0;
         }

         tf.Rotate(speed.x * Time.deltaTime, speed.y * Time.deltaTime, speed.z * Time.deltaTime);
      }

      #endregion
   }
}
