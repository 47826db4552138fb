/*
 * Main menu; i is the selected truck, 0 to 4, read by MyColorPicker.
 */
using UnityEngine;

public class MyMenu : MonoBehaviour
{
	public static int i;
}
