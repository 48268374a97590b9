/*
 * Empty component; Start, Update and fotsound run no code.
 */
using UnityEngine;

public class footsound : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	public void fotsound()
	{
		
	}
	// Update is called once per frame
	void Update () {
		
	}
}
