/*
 * On car obstacles: each Player trigger counts one car in carcount, which obstacles reads for its
 * level scenarios, and shows the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class cars : MonoBehaviour {

	public static int carcount;
	public Text countext;

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			carcount++;
			countext.text = "Cars :" + carcount.ToString();
		}
	}
}
