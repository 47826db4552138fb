/*
 * Runs a rotating crusher. While the button is held, ONBool is true; while an object tagged stone
 * is in the trigger, BreakBool is true. When both stay true for five seconds, the current stone is
 * replaced by its broken prefab. The active scene's build index decides which stone breaks: in
 * index 29 the number of presses not released before a break picks it, elsewhere the Instan_Bool
 * flags do. After a break the script either enables the next stone's collider 0.5 s later or sets
 * GameManagerzz.LevelClear a few seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoneCrusher : MonoBehaviour
{
	/// <summary>
	/// True while the crusher button is held. It drives the spin, the ON/OFF images and the
	/// drilling sound every frame.
	/// </summary>
	private bool ONBool;

	/// <summary>
	/// True while an object tagged stone is inside this trigger.
	/// </summary>
	private bool BreakBool;

	public GameObject ONImage;

	public GameObject OFFImage;

	public GameObject DrillingBtn;

	private int Speed = 4;

	/// <summary>
	/// Whole seconds of continuous drilling, truncated from breakTimeFloat.
	/// </summary>
	private int BreakTime;

	private float breakTimeFloat;

	public GameObject Drilling_SoundEffect;

	public AudioClip StoneCrushEffect;

	public GameObject BreakableStone1;

	public GameObject BreakableStone1_Prefab;

	public GameObject BreakableStone1_Pos;

	public GameObject BreakableStoneCollider;

	public GameObject BreakableStone2;

	public GameObject BreakableStone2_Prefab;

	public GameObject BreakableStone2_Pos;

	public GameObject BreakableStoneCollider2;

	public GameObject BreakableStone3;

	public GameObject BreakableStone3_Prefab;

	public GameObject BreakableStone3_Pos;

	public GameObject BreakableStoneCollider3;

	/// <summary>
	/// Starts true, so in scenes 14 and 26 the first break uses stone 1. It is cleared after that
	/// break.
	/// </summary>
	private bool Instan_Bool = true;

	private bool Instan_Bool2;

	private bool Instan_Bool3;

	/// <summary>
	/// Number of crusher presses so far, less those released before a break. In scene 29 it picks
	/// stone 1, 2 or 3.
	/// </summary>
	private int instanBoolCounter;

	public GameObject RockDrillingEffect;

	public GameObject StoneDropPoint2;

	public GameObject Fingeringimg;

	private float counter;

	/// <summary>
	/// Set on the first press. It makes counter run so that Fingeringimg hides.
	/// </summary>
	private bool starter;

	private void Start()
	{
		instanBoolCounter = 0;
		breakTimeFloat = 0f;
		BreakTime = 0;
		DrillingBtn.SetActive(false);
		ONImage.SetActive(false);
		OFFImage.SetActive(true);
		RockDrillingEffect.SetActive(false);
		Drilling_SoundEffect.SetActive(false);
		BreakableStoneCollider.SetActive(true);
		// StoneDropPoint2 stays active only in the scene with build index 29.
		if (SceneManager.GetActiveScene().buildIndex != 29)
		{
			StoneDropPoint2.SetActive(false);
		}
		BreakBool = false;
	}

	private void Update()
	{
		// The images and sound are set every frame, not only on change, so they always match
		// ONBool.
		if (ONBool)
		{
			transform.Rotate(0f, 0f, 100f * Time.deltaTime);
			ONImage.SetActive(true);
			OFFImage.SetActive(false);
			Drilling_SoundEffect.SetActive(true);
		}
		else
		{
			ONImage.SetActive(false);
			OFFImage.SetActive(true);
			Drilling_SoundEffect.SetActive(false);
		}
		if (ONBool && BreakBool)
		{
			RockDrillingEffect.SetActive(true);
			if (BreakTime <= 5)
			{
				// Because the value is truncated, the break fires on the first frame that reaches
				// 5.0 s. For example, 4.98 gives 4 and 5.01 gives 5.
				breakTimeFloat += Time.deltaTime;
				BreakTime = (int)breakTimeFloat;
			}
			if (BreakTime >= 5)
			{
				// Scene 14 has a single stone. Breaking it schedules LevelClear after 4.5 s.
				if (SceneManager.GetActiveScene().buildIndex == 14)
				{
					if (Instan_Bool)
					{
						Destroy(BreakableStone1.gameObject);
						BreakableStoneCollider.SetActive(false);
						Instantiate(BreakableStone1_Prefab, BreakableStone1_Pos.transform.position, BreakableStone1_Pos.transform.rotation);
						GetComponent<AudioSource>().PlayOneShot(StoneCrushEffect);
						Invoke("DropPointActive", 4.5f);
						DrillingBtn.SetActive(false);
						ONBool = false;
						BreakBool = false;
						Instan_Bool = false;
					}
				}
				else if (SceneManager.GetActiveScene().buildIndex == 26)
				{
					// Scene 26 breaks stone 1 first, then enables stone 2's collider after 0.5 s.
					// The second break needs Instan_Bool2, which DownBtnClick sets, and it
					// schedules LevelClear.
					if (Instan_Bool)
					{
						Destroy(BreakableStone1.gameObject);
						BreakableStoneCollider.SetActive(false);
						Instantiate(BreakableStone1_Prefab, BreakableStone1_Pos.transform.position, BreakableStone1_Pos.transform.rotation);
						GetComponent<AudioSource>().PlayOneShot(StoneCrushEffect);
						Invoke("CrushPointManager", 0.5f);
						DrillingBtn.SetActive(false);
						ONBool = false;
						BreakBool = false;
						Instan_Bool = false;
						// Setting the shared counter to 1 makes StoneCrushPoint1 hide its gear
						// buttons.
						GameManagerzz.MobileControlCounter = 1;
					}
					else if (Instan_Bool2)
					{
						Destroy(BreakableStone2.gameObject);
						Instantiate(BreakableStone2_Prefab, BreakableStone2_Pos.transform.position, BreakableStone2_Pos.transform.rotation);
						GetComponent<AudioSource>().PlayOneShot(StoneCrushEffect);
						Invoke("DropPointActive", 4.5f);
						DrillingBtn.SetActive(false);
						ONBool = false;
						BreakBool = false;
						Instan_Bool2 = false;
					}
				}
				else if (SceneManager.GetActiveScene().buildIndex == 29)
				{
					// Here the stone is chosen by how many presses have happened, not by the
					// flags. A press released before its break is not counted.
					if (instanBoolCounter == 1)
					{
						Destroy(BreakableStone1.gameObject);
						Instantiate(BreakableStone1_Prefab, BreakableStone1_Pos.transform.position, BreakableStone1_Pos.transform.rotation);
						GetComponent<AudioSource>().PlayOneShot(StoneCrushEffect);
						Invoke("CrushPointManager", 0.5f);
						DrillingBtn.SetActive(false);
						ONBool = false;
						BreakBool = false;
						Instan_Bool = false;
						GameManagerzz.MobileControlCounter = 1;
					}
					else if (instanBoolCounter == 2)
					{
						Destroy(BreakableStone2.gameObject);
						Instantiate(BreakableStone2_Prefab, BreakableStone2_Pos.transform.position, BreakableStone2_Pos.transform.rotation);
						GetComponent<AudioSource>().PlayOneShot(StoneCrushEffect);
						Invoke("CrushPointManager2", 0.5f);
						DrillingBtn.SetActive(false);
						ONBool = false;
						BreakBool = false;
						Instan_Bool2 = false;
						GameManagerzz.MobileControlCounter = 1;
					}
					else if (instanBoolCounter == 3)
					{
						Destroy(BreakableStone3.gameObject);
						Instantiate(BreakableStone3_Prefab, BreakableStone3_Pos.transform.position, BreakableStone3_Pos.transform.rotation);
						GetComponent<AudioSource>().PlayOneShot(StoneCrushEffect);
						Invoke("DropPointActive", 3.5f);
						DrillingBtn.SetActive(false);
						ONBool = false;
						BreakBool = false;
						Instan_Bool3 = false;
					}
				}
				// After any completed five-second run, the timer restarts, so the next stone needs
				// five fresh seconds.
				breakTimeFloat = 0f;
			}
		}
		else
		{
			RockDrillingEffect.SetActive(false);
			// Releasing the button or losing contact with the stone discards any partial drilling
			// time.
			breakTimeFloat = 0f;
		}
		if (starter)
		{
			// counter grows by 3 per second, so the hint hides about 0.67 s after the first press.
			counter += Time.deltaTime * 3f;
			if (counter >= 2f)
			{
				Fingeringimg.SetActive(false);
			}
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "stone")
		{
			DrillingBtn.SetActive(true);
			BreakBool = true;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "stone")
		{
			DrillingBtn.SetActive(false);
			BreakBool = false;
		}
	}

	public void DownBtnClick()
	{
		ONBool = true;
		starter = true;
		// Once stone 1 is broken, every press arms Instan_Bool2, which scene 26 uses for the
		// second stone.
		if (!Instan_Bool)
		{
			Instan_Bool2 = true;
		}
		// Counted on every press; UpBtnClick takes back a press released before a break.
		instanBoolCounter++;
	}

	public void UpBtnClick()
	{
		// A break clears ONBool, so it is still set only when no stone broke during this press.
		if (ONBool)
		{
			instanBoolCounter--;
		}
		ONBool = false;
	}

	/// <summary>
	/// Called by Invoke 0.5 s after the first stone breaks, to activate stone 2's collider.
	/// </summary>
	private void CrushPointManager()
	{
		BreakableStoneCollider2.SetActive(true);
	}

	/// <summary>
	/// Called by Invoke 0.5 s after the second stone breaks in scene 29, to activate stone 3's
	/// collider.
	/// </summary>
	private void CrushPointManager2()
	{
		BreakableStoneCollider3.SetActive(true);
	}

	/// <summary>
	/// Called by Invoke 3.5 or 4.5 s after the last stone breaks. It sets the shared LevelClear
	/// flag.
	/// </summary>
	private void DropPointActive()
	{
		GameManagerzz.LevelClear = true;
	}
}
