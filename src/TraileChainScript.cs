/*
 * Coupling point where a PlayerTruck attaches a trailer if its heading is near a fixed yaw. Update
 * keeps a window of ±20° around ChainVehicle's yaw. Entering the trigger shows the chain button
 * only when VehicleFixedValue lies inside that window. The click swaps the placeholder trailer for
 * the real one at ChainVehicle's pose, detaches and enables the RCC camera, arms the level-clear
 * collider and destroys this point 0.5 s later.
 */
using UnityEngine;

public class TraileChainScript : MonoBehaviour
{
	public bool CamTarget;

	public RCC_Camera cARcAMsCRIPT;

	public GameObject RccCarMainCamera;

	private float minYaw;

	private float maxYaw;

	public float VehicleFixedValue;

	public GameObject ChainVehicle;

	public GameObject TrailerVehicle;

	public GameObject TempTrailerVehicle;

	public GameObject ChainTrailerBtn;

	private bool ChainBool;

	public GameObject LevelClearCollider;

	private float resultangle;

	private void Start()
	{
		ChainTrailerBtn.SetActive(false);
		CamTarget = false;
		LevelClearCollider.SetActive(false);
	}

	private void Update()
	{
		if (ChainVehicle != null)
		{
			minYaw = ChainVehicle.transform.eulerAngles.y;
			minYaw -= 20f;
			maxYaw = ChainVehicle.transform.eulerAngles.y;
			maxYaw += 20f;
		}
		resultangle = Mathf.DeltaAngle(transform.eulerAngles.y, ChainVehicle.transform.eulerAngles.y);
		resultangle = Mathf.Abs(resultangle);
	}

	private void OnTriggerEnter(Collider other)
	{
		// Example: a yaw of 90 gives a window of 70 to 110, so VehicleFixedValue 100 passes and
		// 120 does not.
		if (other.tag == "PlayerTruck" && Mathf.DeltaAngle(minYaw, VehicleFixedValue) > 0f && Mathf.DeltaAngle(maxYaw, VehicleFixedValue) < 0f)
		{
			ChainTrailerBtn.SetActive(true);
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "PlayerTruck")
		{
			ChainTrailerBtn.SetActive(false);
		}
	}

	public void ChainTrailerBtnClick()
	{
		TempTrailerVehicle.SetActive(false);
		TrailerVehicle.SetActive(true);
		TrailerVehicle.transform.position = ChainVehicle.transform.position;
		TrailerVehicle.transform.rotation = ChainVehicle.transform.rotation;
		RccCarMainCamera.transform.parent = null;
		cARcAMsCRIPT.enabled = true;
		CamTarget = true;
		LevelClearCollider.SetActive(true);
		ChainVehicle.SetActive(false);
		ChainTrailerBtn.SetActive(false);
		ChainBool = false;
		Destroy(gameObject, 0.5f);
	}

	private void CamChange()
	{
		CamTarget = true;
	}
}
