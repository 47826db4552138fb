/*
 * Camera manager; the vehicle switches reset cameraChangeCount to 0.
 */
using UnityEngine;

public class RCCCamManager : MonoBehaviour
{
	public int cameraChangeCount;
}
