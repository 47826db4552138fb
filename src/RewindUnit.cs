/*
 * Gives one object a rewindable history. At Start it registers with the manager in
 * RewindManager.RewindObj and builds RewData, one slot per sample with the newest last. Its Yield
 * coroutine shifts that buffer left each sample interval and writes the current transform and
 * rigidbody state into the last slot. The manager reads the slots during playback and calls
 * StartRewindThis, RestoreAllParam, SetAllParam and the stop methods to reverse and later restore
 * physics, audio and animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("Rewind Manager/Rewind Unit")]
public class RewindUnit : MonoBehaviour
{
	public RewindTimeData[] RewData;

	private GameObject _rewManager;

	private float _accuracy;

	/// <summary>
	/// _thisAnimNames and _thisAnimSpeed are parallel by index; the speeds are the ones each clip
	/// had at InitObj, used both to reverse and to restore.
	/// </summary>
	private List<string> _thisAnimNames;
	private float[] _thisAnimSpeed;

	private float _thisAudioPitch;
	void Start()
	{
		// RewindObj must already be set by the manager's Awake.
		_rewManager = RewindManager.RewindObj;
		_rewManager.GetComponent<RewindManager>().RewUnits.Add(gameObject);
		InitObj();
		StartCoroutine(Yield());
	}
	public void InitObj()
	{
		_thisAnimNames = new List<string>();
		// Same slot count as the manager's buffers, for example 10 s * 2 = 20.
		int rewindFrameNum = _rewManager.GetComponent<RewindManager>().RewindDuration * _rewManager.GetComponent<RewindManager>().AccuracyFactor;
		RewData = new RewindTimeData[rewindFrameNum];
		for (int i = 0; i < RewData.Length; i++)
		{
			RewData[i] = new RewindTimeData();
			// An empty string marks a slot with no animation to replay, and CheckPoint skips such
			// slots.
			RewData[i].ThisAnimPoint = string.Empty;
		}
		if (_rewManager.GetComponent<RewindManager>().TimeToDestroyObj <= 0)
		{
			// Set for objects created after the manager's one-second window. The flag travels back
			// through history, and the manager destroys this object when playback reaches it.
			RewData[RewData.Length - 1].JustInstantiated = true;
		}

		// Must match the manager's mapping so both sample on the same interval.
		switch (_rewManager.GetComponent<RewindManager>().RecAccuracy)
		{
			case RewindManager.Accuracy.High:
				_accuracy = 0.1f;
				break;
			case RewindManager.Accuracy.Medium:
				_accuracy = 0.5f;
				break;
			case RewindManager.Accuracy.Low:
				_accuracy = 1;
				break;
		}

		if(gameObject.GetComponent<Animation>() != null)
		{
			foreach (AnimationState item in GetComponent<Animation>())
			{
				_thisAnimNames.Add(item.name);
			}

			_thisAnimSpeed = new float[_thisAnimNames.Count];
			for (int i = 0; i < _thisAnimSpeed.Length; i++)
			{
				_thisAnimSpeed[i] = gameObject.GetComponent<Animation>()[_thisAnimNames[i]].speed;
			}
		}

		if (gameObject.GetComponent<AudioSource>() != null)
		{
			_thisAudioPitch = GetComponent<AudioSource>().pitch;
		}

		SetLastActivity();
	}

	/// <summary>
	/// Filling every slot with the current state means a rewind past real history holds the object
	/// still. Default slots would otherwise give it zero scale.
	/// </summary>
	public void SetLastActivity()
	{
		for (int i = 0; i < RewData.Length; i++)
		{
			RewData[i].ThisPos = gameObject.transform.position;
			RewData[i].ThisRot = gameObject.transform.rotation;
			RewData[i].ThisScale = gameObject.transform.localScale;
		}

		if(gameObject.GetComponent<Rigidbody>() != null)
		{
			for (int i = 0; i < RewData.Length; i++)
			{
				RewData[i].ThisRigAngVelocity = GetComponent<Rigidbody>().angularVelocity;
				RewData[i].ThisRigVelocity = GetComponent<Rigidbody>().velocity;
				RewData[i].ThisRigMagnitue = GetComponent<Rigidbody>().velocity.magnitude;
			}
		}
	}
	public void StartRewindThis()
	{
		SetAllParam();

		if (gameObject.GetComponent<Rigidbody>() != null)
			gameObject.GetComponent<Rigidbody>().isKinematic = true;

		if (gameObject.GetComponent<AudioSource>() != null)
			GetComponent<AudioSource>().pitch = -GetComponent<AudioSource>().pitch * RewindManager.RewindSpeed;

		if (gameObject.GetComponent<Animation>() != null)
		{
			for (int i = 0; i < _thisAnimSpeed.Length; i++)
			{
				gameObject.GetComponent<Animation>()[_thisAnimNames[i]].speed = -_thisAnimSpeed[i] * RewindManager.RewindSpeed;
			}
		}
	}
	public void RestoreAllParam(int rewPoint, bool rewriteAllData)
	{
		if (gameObject.GetComponent<Rigidbody>() != null)
		{
			gameObject.GetComponent<Rigidbody>().isKinematic = false;

			// Velocities come from the slot reached, so motion resumes as it was at that moment.
			gameObject.GetComponent<Rigidbody>().velocity = RewData[rewPoint].ThisRigVelocity;
			gameObject.GetComponent<Rigidbody>().angularVelocity = RewData[rewPoint].ThisRigAngVelocity;
		}

		if (gameObject.GetComponent<AudioSource>() != null)
			GetComponent<AudioSource>().pitch = _thisAudioPitch;

		if (gameObject.GetComponent<Animation>() != null)
		{
			for (int i = 0; i < _thisAnimSpeed.Length; i++)
			{
				gameObject.GetComponent<Animation>()[_thisAnimNames[i]].speed = _thisAnimSpeed[i];
			}
		}

		// True after a rewind, replacing history with the current state; false after unfreezing,
		// keeping it.
		if (rewriteAllData)
		{
			gameObject.GetComponent<RewindUnit>().SetLastActivity();
		}
	}
	public void SetAllParam()
	{
		// Writes only the newest slot; Yield shifts the rest.
		RewData[RewData.Length - 1].ThisPos = gameObject.transform.position;
		RewData[RewData.Length - 1].ThisRot = gameObject.transform.rotation;
		RewData[RewData.Length - 1].ThisScale = gameObject.transform.localScale;

		if (gameObject.GetComponent<Rigidbody>() != null)
		{
			RewData[RewData.Length - 1].ThisRigAngVelocity = GetComponent<Rigidbody>().angularVelocity;
			RewData[RewData.Length - 1].ThisRigVelocity = GetComponent<Rigidbody>().velocity;
			RewData[RewData.Length - 1].ThisRigMagnitue = GetComponent<Rigidbody>().velocity.magnitude;
		}
	}
	/// <summary>
	/// Zero speed and pitch hold animation and sound when playback runs out of recorded history.
	/// </summary>
	public void StopAllAnim()
	{
		if (gameObject.GetComponent<Animation>() != null)
		{
			for (int i = 0; i < _thisAnimSpeed.Length; i++)
			{
				gameObject.GetComponent<Animation>()[_thisAnimNames[i]].speed = 0;
			}
		}
	}
	public void StopAllSound()
	{
		if (gameObject.GetComponent<AudioSource>() != null)
			GetComponent<AudioSource>().pitch = 0;
	}

	IEnumerator Yield()
	{
		while (true)
		{
			// Records only while not rewinding, enabled and not frozen.
			if (!RewindManager.RewindStarted && RewindManager.Enabled && !RewindManager.Freezed)
			{
				for (int i = 0; i < RewData.Length - 1; i++)
				{
					RewData[i].ThisPos = RewData[i + 1].ThisPos;
					RewData[i].ThisRot = RewData[i + 1].ThisRot;
					RewData[i].ThisScale = RewData[i + 1].ThisScale;
					// Copying and then clearing moves the flag back exactly one slot per sample,
					// for example from 19 to 18. At slot 0 it is overwritten and lost.
					RewData[i].JustInstantiated = RewData[i + 1].JustInstantiated;
					RewData[i + 1].JustInstantiated = false;
				}
				if (gameObject.GetComponent<Rigidbody>() != null)
				{
					for (int i = 0; i < RewData.Length - 1; i++)
					{
						RewData[i].ThisRigVelocity = RewData[i + 1].ThisRigVelocity;
						RewData[i].ThisRigMagnitue = RewData[i + 1].ThisRigMagnitue;
						RewData[i].ThisRigAngVelocity = RewData[i + 1].ThisRigAngVelocity;
					}
				}
				if (gameObject.GetComponent<Animation>() != null)
				{
					for (int i = 0; i < RewData.Length - 1; i++)
					{
						// Markers move with the samples, so each stays aligned with the moment it
						// was recorded.
						RewData[i].ThisAnimPoint = RewData[i + 1].ThisAnimPoint;
					}
				}

				if (!RewindManager.Freezed)
					SetAllParam();

				yield return new WaitForSeconds(_accuracy);
			}
			else
				yield return new WaitForSeconds(0.0001f);
		}
	}
}
