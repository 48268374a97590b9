/*
 * Counts play time from StartTime on, by Time.deltaTime each frame (so a pause stops it), and
 * shows it as minutes:seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCounter : MonoBehaviour {

	public Text timeText;
	float playTime;
	bool counting;

	public void StartTime()
	{
		counting = true;
	}
	// Update is called once per frame
	void Update () {
		if (counting)
		{
			playTime += Time.deltaTime;
			int seconds = (int)playTime;
			timeText.text = (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
		}
	}
}
