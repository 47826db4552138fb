/*
 * One recorded sample of a unit: transform, rigidbody motion, an optional animation to replay, and
 * a creation flag.
 */
using UnityEngine;

[System.Serializable]
public class RewindTimeData
{
	public Vector3 ThisPos;
	public Quaternion ThisRot;
	public Vector3 ThisScale;

	public Vector3 ThisRigVelocity;
	public Vector3 ThisRigAngVelocity;
	public float ThisRigMagnitue;

	public enum PlType { Play, CrossFade };
	public string ThisAnimPoint;
	public PlType ThisAnimPlayType;

	public bool JustInstantiated;
}
