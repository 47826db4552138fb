/*
 * Holds one tracked bool's history, one slot per sample, newest last.
 */
using UnityEngine;

[System.Serializable]
public class RewindMyBool
{
	public bool[] ThisBool;
}
