/*
 * Writes the frame rate to a UI text at most once per _hudRefreshRate seconds of unscaled time.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDFPS : MonoBehaviour 
{

	[SerializeField]
	private Text _fpsText;

	private float _timer;

	[SerializeField]
	private float _hudRefreshRate = 1f;

	// Update is called once per frame
	void Update () 
	{

		if(Time.unscaledTime > _timer)
		{
			// The int cast truncates. For example, 0.016 s gives 62.5, shown as 62.
			int fps = (int)(1f/Time.unscaledDeltaTime);
			_fpsText.text = "FPS: " + fps;

			_timer = Time.unscaledTime + _hudRefreshRate;
		}
	}
}
