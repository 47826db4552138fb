/*
 * Holds one tracked float's history, one slot per sample, newest last.
 */
using UnityEngine;

[System.Serializable]
public class RewindMyFloat
{
	public float[] ThisFloat;
}
