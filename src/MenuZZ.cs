/*
 * Main menu; TruckSelectionCounter is the truck shown, 1 to 5, read by TruckSel.
 */
using UnityEngine;

public class MenuZZ : MonoBehaviour
{
	public int TruckSelectionCounter;
}
