/*
 * Once, in Start, sets Scroll's wheel sensitivity to WindowsSensitivity when
 * Helper.WindowsPlatform returns true. Other platforms keep the value configured on Scroll.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Crosstales.Radio.Demo
{
   public class ScrollRectHandler : MonoBehaviour
   {
      #region Variables

      public ScrollRect Scroll;
      public float WindowsSensitivity = 40f;

      #endregion


      #region MonoBehaviour methods

      private void Start()
      {
         if (Helper.WindowsPlatform())
         {
            Scroll.scrollSensitivity = WindowsSensitivity;
         }
      }

      #endregion
   }
}
