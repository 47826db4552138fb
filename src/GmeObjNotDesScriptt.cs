/*
 * Keeps one instance alive across scene loads. The first instance to wake becomes the shared one,
 * and later copies destroy their own objects.
 */
using UnityEngine;

public class GmeObjNotDesScriptt : MonoBehaviour
{
	private static GmeObjNotDesScriptt _instance;

	public static GmeObjNotDesScriptt Instance
	{
		get
		{
			if (_instance == null)
			{
				// Lazy lookup for callers that run before any Awake.
				_instance = FindObjectOfType<GmeObjNotDesScriptt>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}

	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else if (this != _instance)
		{
			Destroy(gameObject);
		}
	}
}
