/*
 * Records a rolling history of the scene and plays it back in reverse. Recording runs as
 * coroutines: YieldCustomParam here and Yield in each RewindUnit shift their buffers one slot left
 * every sample interval and write the current state into the last slot. Static entry points
 * forward to the component stored in RewindObj, and the static flags Enabled, RewindStarted and
 * Freezed are shared with every unit. During a rewind, CheckPoint steps _rewPoint back one slot
 * per interval while FixedUpdate interpolates between that slot and the older one. StopRewind or
 * UnfreezeAll then hands objects back to physics.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RewindManager : MonoBehaviour
{
	/// <summary>
	/// Static so RewindUnit coroutines can read it. Awake can only turn it on; StopRecord and
	/// StartRecord switch it afterwards.
	/// </summary>
	public static bool Enabled;
	public bool EnabledThis;

	/// <summary>
	/// Set in Awake, and every static method goes through it, so a manager's Awake must run first.
	/// With several managers, the last to wake is used.
	/// </summary>
	public static GameObject RewindObj;

	public List<GameObject> RewUnits;

	/// <summary>
	/// Freezed holds everything at the newest slot. RewindStarted is true both while rewinding and
	/// while frozen, and that is what pauses recording.
	/// </summary>
	public static bool Freezed;
	public static bool RewindStarted;

	/// <summary>
	/// Shortens the CheckPoint step interval and scales the interpolation factor, audio pitch and
	/// animation speed.
	/// </summary>
	public static float RewindSpeed = 1;

	public enum Accuracy
	{
		High,
		Medium,
		Low
	}
	public Accuracy RecAccuracy = Accuracy.Medium;

	public int AccuracyFactor;

	public int RewindDuration = 10;

	public bool DestroyCreatedObj;

	/// <summary>
	/// Starts at the top index and drops by one per recorded sample, so after k samples it is top
	/// minus k. CheckPoint uses it to find where recorded history ends.
	/// </summary>
	public float LastRecRewPoint;

	public bool ShowMyRewFloat;

	public bool ShowMyRewBool;

	public static float[] MyRewindFloat;
	public RewindMyFloat[] MyFloatRewData;
	public int MyRewindFloatLength;

	public static bool[] MyRewindBool;
	public RewindMyBool[] MyBoolRewData;
	public int MyRewindBoolLength;

	/// <summary>
	/// Counts down from 1 second in Update while DestroyCreatedObj is set. Units that initialise
	/// after it reaches zero are marked as just instantiated.
	/// </summary>
	public float TimeToDestroyObj;

	private float _lastTime;
	private float _lastTimeSet;
	private float _animPointTime;
	private int _rewPoint;
	private float _accuracy;
	void Awake()
	{
		if (EnabledThis)
			Enabled = true;

		// Sized from the inspector lengths. Other scripts write their values here, and rewind
		// writes the recorded values back.
		MyRewindBool = new bool[MyRewindBoolLength];
		MyRewindFloat = new float[MyRewindFloatLength];

		TimeToDestroyObj = 1;

		RewindObj = gameObject;

		// Sample interval and samples per second are reciprocals: High samples every 0.1 s (10 per
		// second), Medium every 0.5 s (2), Low every 1 s (1).
		switch (RecAccuracy)
		{
			case Accuracy.High:
				_accuracy = 0.1f;
				AccuracyFactor = 10;
				break;
			case Accuracy.Medium:
				_accuracy = 0.5f;
				AccuracyFactor = 2;
				break;
			case Accuracy.Low:
				_accuracy = 1;
				AccuracyFactor = 1;
				break;
		}

		// History holds RewindDuration * AccuracyFactor slots, newest last. For example, 10 s at
		// Medium gives 20 slots, indexes 0 to 19, and playback starts at 19.
		_rewPoint = RewindDuration * AccuracyFactor - 1;

		LastRecRewPoint = RewindDuration * AccuracyFactor - 1;

		MyFloatRewData = new RewindMyFloat[MyRewindFloat.Length];
		for (int i = 0; i < MyFloatRewData.Length; i++)
		{
			MyFloatRewData[i] = new RewindMyFloat();
			MyFloatRewData[i].ThisFloat = new float[RewindDuration * AccuracyFactor];
		}

		MyBoolRewData = new RewindMyBool[MyRewindBool.Length];
		for (int i = 0; i < MyBoolRewData.Length; i++)
		{
			MyBoolRewData[i] = new RewindMyBool();
			MyBoolRewData[i].ThisBool = new bool[RewindDuration * AccuracyFactor];
		}
	}
	void Start()
	{
		// Every slot starts with the initial value, so a rewind running past real history reads
		// that value instead of defaults.
		for (int i = 0; i < MyFloatRewData.Length; i++)
		{
			for (int j = 0; j < MyFloatRewData[i].ThisFloat.Length; j++)
			{
				MyFloatRewData[i].ThisFloat[j] = MyRewindFloat[i];
			}
		}
		for (int i = 0; i < MyBoolRewData.Length; i++)
		{
			for (int j = 0; j < MyBoolRewData[i].ThisBool.Length; j++)
			{
				MyBoolRewData[i].ThisBool[j] = MyRewindBool[i];
			}
		}

		// Runs for the object's lifetime and records only while enabled and not rewinding.
		StartCoroutine(YieldCustomParam());
	}
	public static void StartRewind()
	{
		// A frozen scene cannot be rewound; UnfreezeAll must be called first.
		if (Enabled && !Freezed)
		{
			RewindObj.GetComponent<RewindManager>().StartRewindThis();
		}
	}
	public void StartRewindThis()
	{
		Freezed = false;
		for (int i = 0; i < RewUnits.Count; i++)
		{
			if (RewUnits[i] != null)
			{
				// Each unit snapshots its state into the newest slot and reverses its audio and
				// animation before playback begins.
				RewUnits[i].GetComponent<RewindUnit>().StartRewindThis();
			}
		}
		_animPointTime = Time.time;
		// _lastTime marks the start of the current step, and FixedUpdate measures interpolation
		// from it.
		_lastTime = Time.time;
		// Started by name so StopRewindThis can stop it by name, which Unity requires for
		// string-started coroutines.
		StartCoroutine("CheckPoint");
		RewindStarted = true;
	}
	void Update()
	{
		if (DestroyCreatedObj && TimeToDestroyObj >= 0f)
		{
			TimeToDestroyObj -= Time.deltaTime;
		}

		if (RewindStarted)
		{
			_animPointTime -= Time.deltaTime;
		}

		// Y stops recording; U restarts it with every unit's history rebuilt.
		if (Input.GetKeyDown(KeyCode.Y))
		{
			StopRecord();
		}

		if (Input.GetKeyDown(KeyCode.U))
		{
			StartRecord();
		}
	}
	public static void StopRewind()
	{
		if (Enabled)
		{
			RewindObj.GetComponent<RewindManager>().StopRewindThis();
		}
	}
	public void StopRewindThis()
	{
		Freezed = false;
		for (int i = 0; i < RewUnits.Count; i++)
		{
			if (RewUnits[i] != null)
			{
				// Units resume physics with the velocities recorded at the slot reached, and they
				// refill their whole history with the current state.
				RewUnits[i].GetComponent<RewindUnit>().RestoreAllParam(_rewPoint, true);
			}
		}

		if (MyRewindFloat != null)
		{
			for (int i = 0; i < MyRewindFloat.Length; i++)
			{
				// Each custom history is flattened to the value at the reached slot, so a later
				// rewind starts from here.
				for (int j = 0; j < MyFloatRewData[i].ThisFloat.Length; j++)
				{
					MyFloatRewData[i].ThisFloat[j] = MyFloatRewData[i].ThisFloat[_rewPoint];
				}
			}
		}
		if (MyRewindBool != null)
		{
			for (int i = 0; i < MyRewindBool.Length; i++)
			{
				for (int j = 0; j < MyBoolRewData[i].ThisBool.Length; j++)
				{
					MyBoolRewData[i].ThisBool[j] = MyBoolRewData[i].ThisBool[_rewPoint];
				}
			}
		}

		LastRecRewPoint = RewindDuration * AccuracyFactor - 1;

		StopCoroutine("CheckPoint");
		// The next rewind starts again from the newest slot.
		_rewPoint = RewindDuration * AccuracyFactor - 1;
		for (int i = 0; i < RewUnits.Count; i++)
		{
			if (RewUnits[i] == null)
			{
				// Removes units destroyed during playback; stepping i back keeps RemoveAt's shift
				// from skipping the next element.
				RewUnits.RemoveAt(i);
				i--;
			}
		}
		RewindStarted = false;
	}
	public static void RecAnimationPoint(GameObject obj, string animationName, RewindTimeData.PlType playType)
	{
		if (obj.GetComponent<RewindUnit>() != null)
		{
			RewindObj.GetComponent<RewindManager>().RecAnimationPointThis(obj, animationName, playType);
		}
	}
	public void RecAnimationPointThis(GameObject obj, string animationName, RewindTimeData.PlType playType)
	{
		// Waits the clip length plus two sample intervals; a 1 s clip at Medium waits 1 + 0.5 * 2
		// = 2 s.
		var t = obj.GetComponent<Animation>()[animationName].length + _accuracy * 2;
		StartCoroutine(WaitForSetAnimPoint(t, obj, animationName, playType));
	}
	IEnumerator WaitForSetAnimPoint(float t, GameObject obj, string animationName, RewindTimeData.PlType playType)
	{
		yield return new WaitForSeconds(t);
		// The marker goes into the unit's second-newest slot and then moves back with the history.
		// It is not written if a rewind started during the wait.
		if (!RewindStarted)
		{
			obj.GetComponent<RewindUnit>().RewData[obj.GetComponent<RewindUnit>().RewData.Length - 2].ThisAnimPoint = animationName;
			obj.GetComponent<RewindUnit>().RewData[obj.GetComponent<RewindUnit>().RewData.Length - 2].ThisAnimPlayType = playType;
		}
	}
	public static void FreezeAll()
	{
		if (Enabled && !RewindStarted)
		{
			RewindObj.GetComponent<RewindManager>().FreezeAllThis();
		}
	}
	public void FreezeAllThis()
	{
		// Snapshots each unit into the newest slot, then halts physics, sound and animation so
		// nothing moves while frozen.
		for (int i = 0; i < RewUnits.Count; i++)
		{
			if (RewUnits[i] != null)
			{
				RewUnits[i].GetComponent<RewindUnit>().SetAllParam();

				if (RewUnits[i].GetComponent<Rigidbody>() != null)
					RewUnits[i].GetComponent<Rigidbody>().isKinematic = true;

				if (RewUnits[i].GetComponent<AudioSource>() != null)
					RewUnits[i].GetComponent<AudioSource>().pitch = 0;

				if (RewUnits[i].GetComponent<Animation>() != null)
				{
					foreach (AnimationState item in RewUnits[i].GetComponent<Animation>())
					{
						item.speed = 0;
					}
				}
			}
		}

		for (int i = 0; i < MyRewindFloat.Length; i++)
		{
			// Outside a rewind, _rewPoint is the top slot, which the frozen branch of FixedUpdate
			// reads.
			MyFloatRewData[i].ThisFloat[_rewPoint] = MyRewindFloat[i];
		}

		Freezed = true;
		// Setting RewindStarted too pauses both recording loops and lets FixedUpdate pin objects.
		RewindStarted = true;
	}
	public static void UnfreezeAll()
	{
		RewindObj.GetComponent<RewindManager>().UnfreezeAllThis();
	}
	public void UnfreezeAllThis()
	{
		for (int i = 0; i < RewUnits.Count; i++)
		{
			if (RewUnits[i] != null)
			{
				// Passing false keeps the recorded history, so recording continues on from it.
				RewUnits[i].GetComponent<RewindUnit>().RestoreAllParam(_rewPoint, false);
			}
		}

		// Freezed clears one sample interval later. RewindUnit recording, which also waits on
		// Freezed, resumes then, while YieldCustomParam resumes at once.
		StartCoroutine(WaitForUnfreezeAll());
		RewindStarted = false;
	}
	IEnumerator WaitForUnfreezeAll()
	{
		yield return new WaitForSeconds(_accuracy);
		Freezed = false;
	}
	public void Reload()
	{
		foreach (var item in RewUnits)
		{
			// Rebuilds each unit's history from its current state and rereads its animation speeds
			// and audio pitch.
			item.GetComponent<RewindUnit>().InitObj();
		}
	}
	public static void StopRecord()
	{
		if (RewindStarted)
		{
			StopRewind();
		}
		Enabled = false;
	}
	public static void StartRecord()
	{
		// StopRewind acts only while Enabled, so after StopRecord it does nothing. Resetting the
		// countdown stops Reload from marking units as just instantiated.
		StopRewind();
		RewindObj.GetComponent<RewindManager>().TimeToDestroyObj = 1;
		RewindObj.GetComponent<RewindManager>().Reload();
		Enabled = true;
	}
	void FixedUpdate()
	{
		if (Enabled && RewindStarted)
		{
			if (!Freezed)
			{
				for (int i = 0; i < RewUnits.Count; i++)
				{
					if (RewUnits[i] != null)
					{
						// t = (Time.time - _lastTime) * AccuracyFactor * RewindSpeed runs from 0
						// to 1 over one step, since a step lasts _accuracy / RewindSpeed and
						// _accuracy = 1 / AccuracyFactor. For example, Medium at speed 1 gives t =
						// 0.5 at 0.25 s into a step, and Lerp clamps t above 1.
						RewUnits[i].transform.position = Vector3.Lerp(RewUnits[i].GetComponent<RewindUnit>().RewData[_rewPoint].ThisPos, RewUnits[i].GetComponent<RewindUnit>().RewData[_rewPoint - 1].ThisPos, (Time.time - _lastTime) * (AccuracyFactor * RewindSpeed));
						RewUnits[i].transform.rotation = Quaternion.Lerp(RewUnits[i].GetComponent<RewindUnit>().RewData[_rewPoint].ThisRot, RewUnits[i].GetComponent<RewindUnit>().RewData[_rewPoint - 1].ThisRot, (Time.time - _lastTime) * (AccuracyFactor * RewindSpeed));
						RewUnits[i].transform.localScale = Vector3.Lerp(RewUnits[i].GetComponent<RewindUnit>().RewData[_rewPoint].ThisScale, RewUnits[i].GetComponent<RewindUnit>().RewData[_rewPoint - 1].ThisScale, (Time.time - _lastTime) * (AccuracyFactor * RewindSpeed));

						// When playback reaches the slot where the unit was created, the object is
						// destroyed.
						if (RewUnits[i].GetComponent<RewindUnit>().RewData[_rewPoint].JustInstantiated)
						{
							Destroy(RewUnits[i]);
						}
					}
				}
				if (MyRewindFloat != null)
				{
					for (int i = 0; i < MyRewindFloat.Length; i++)
					{
						MyRewindFloat[i] = Mathf.Lerp(MyFloatRewData[i].ThisFloat[_rewPoint], MyFloatRewData[i].ThisFloat[_rewPoint - 1], (Time.time - _lastTime) * (AccuracyFactor * RewindSpeed));
					}
				}
				if (MyRewindBool != null)
				{
					for (int i = 0; i < MyRewindBool.Length; i++)
					{
						// Bools are not interpolated; they take the older slot's value as soon as
						// a step begins.
						MyRewindBool[i] = MyBoolRewData[i].ThisBool[_rewPoint - 1];
					}
				}
			}
			else
			{
				// While frozen, every unit and custom value is held at the newest slot.
				int i = RewindDuration * AccuracyFactor - 1;
				for (int j = 0; j < RewUnits.Count; j++)
				{
					if (RewUnits[j] != null)
					{
						RewUnits[j].transform.position = RewUnits[j].GetComponent<RewindUnit>().RewData[i].ThisPos;
						RewUnits[j].transform.rotation = RewUnits[j].GetComponent<RewindUnit>().RewData[i].ThisRot;
						RewUnits[j].transform.localScale = RewUnits[j].GetComponent<RewindUnit>().RewData[i].ThisScale;
					}
				}
				if (MyRewindFloat != null)
				{
					for (int j = 0; j < MyRewindFloat.Length; j++)
					{
						MyRewindFloat[j] = MyFloatRewData[j].ThisFloat[i];
					}
				}
				if (MyRewindBool != null)
				{
					for (int j = 0; j < MyRewindBool.Length; j++)
					{
						MyRewindBool[j] = MyBoolRewData[j].ThisBool[i];
					}
				}
			}
		}
	}

	IEnumerator CheckPoint()
	{
		if (Enabled)
		{
			// Takes at most one step per slot. _rewPoint stops at 1, so _rewPoint - 1 stays a
			// valid index in FixedUpdate.
			for (int i = 0; i < RewindDuration * AccuracyFactor; i++)
			{
				yield return new WaitForSeconds(_accuracy / RewindSpeed);

				if (_rewPoint > 1 && !Freezed)
				{
					for (int j = 0; j < RewUnits.Count; j++)
					{
						if (RewUnits[j] != null && RewUnits[j].GetComponent<RewindUnit>().RewData[_rewPoint].ThisAnimPoint != string.Empty)
						{
							// Recorded clips start from their end, and the negative speed set by
							// StartRewindThis runs them backwards.
							if (RewUnits[j].GetComponent<RewindUnit>().RewData[_rewPoint].ThisAnimPlayType == RewindTimeData.PlType.Play)
							{
								RewUnits[j].GetComponent<Animation>()[RewUnits[j].GetComponent<RewindUnit>().RewData[_rewPoint].ThisAnimPoint].time = RewUnits[j].GetComponent<Animation>()[RewUnits[j].GetComponent<RewindUnit>().RewData[_rewPoint].ThisAnimPoint].length;
								RewUnits[j].GetComponent<Animation>().Play(RewUnits[j].GetComponent<RewindUnit>().RewData[_rewPoint].ThisAnimPoint);
							}
							else if (RewUnits[j].GetComponent<RewindUnit>().RewData[_rewPoint].ThisAnimPlayType == RewindTimeData.PlType.CrossFade)
							{
								RewUnits[j].GetComponent<Animation>()[RewUnits[j].GetComponent<RewindUnit>().RewData[_rewPoint].ThisAnimPoint].time = RewUnits[j].GetComponent<Animation>()[RewUnits[j].GetComponent<RewindUnit>().RewData[_rewPoint].ThisAnimPoint].length;
								RewUnits[j].GetComponent<Animation>().CrossFade(RewUnits[j].GetComponent<RewindUnit>().RewData[_rewPoint].ThisAnimPoint);
							}
						}
					}
					// FixedUpdate's interpolation restarts from 0 for the new pair of slots.
					_lastTime = Time.time;
					_rewPoint--;
				}

				// Halts animation and sound at the bottom slot or once playback passes recorded
				// history. With 20 slots and 3 samples recorded, LastRecRewPoint is 16, so this
				// fires when _rewPoint reaches 17.
				if (_rewPoint <= 1 || _rewPoint < LastRecRewPoint + 2)
				{
					for (int j = 0; j < RewUnits.Count; j++)
					{
						if (RewUnits[j] != null)
						{
							RewUnits[j].GetComponent<RewindUnit>().StopAllAnim();
							RewUnits[j].GetComponent<RewindUnit>().StopAllSound();
						}
					}
				}
			}
		}
	}
	IEnumerator YieldCustomParam()
	{
		while (true)
		{
			if (!RewindStarted && Enabled)
			{
				RewindObj.GetComponent<RewindManager>().LastRecRewPoint--;

				if (MyRewindFloat != null)
				{
					for (int i = 0; i < MyRewindFloat.Length; i++)
					{
						// Shifts left one slot, dropping the oldest, then stores the current value
						// as newest.
						for (int j = 0; j < MyFloatRewData[i].ThisFloat.Length - 1; j++)
						{
							MyFloatRewData[i].ThisFloat[j] = MyFloatRewData[i].ThisFloat[j + 1];
						}
						MyFloatRewData[i].ThisFloat[MyFloatRewData[i].ThisFloat.Length - 1] = MyRewindFloat[i];
					}
				}
				if (MyRewindBool != null)
				{
					for (int i = 0; i < MyRewindBool.Length; i++)
					{
						for (int j = 0; j < MyBoolRewData[i].ThisBool.Length - 1; j++)
						{
							MyBoolRewData[i].ThisBool[j] = MyBoolRewData[i].ThisBool[j + 1];
						}
						MyBoolRewData[i].ThisBool[MyBoolRewData[i].ThisBool.Length - 1] = MyRewindBool[i];
					}
				}
				yield return new WaitForSeconds(_accuracy);
			}
			else
			{
				// While paused, it checks again next frame, since WaitForSeconds waits at least
				// one frame.
				yield return new WaitForSeconds(0.0001f);
			}
		}
	}
}
