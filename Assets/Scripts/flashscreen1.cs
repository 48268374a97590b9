/*
 * Fades splash images and texts in by raising alpha 0.01 per step, in two coroutines, one for
 * images and one for texts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class flashscreen1 : MonoBehaviour {

	public Image[] _image;
	Color _color;
	public float speed;
	float wait;
    public Text[] _text;
    Color textColor;
	// Use this for initialization
	void Start () {
		for(int i=0;i<_image.Length;i++){
			// Only the last image's colour survives this loop; every image is later set to this
			// one shared colour, and the same holds for texts.
			_color = _image[i].color;

		}
        for (int i = 0; i < _text.Length; i++)
        {
            textColor = _text[i].color;

        }

        // Always zero, so each WaitForSeconds(wait) only defers the next step to a later frame.
        wait = speed * 0f;
        StartCoroutine (fadeInImages());
		StartCoroutine (fadeInTexts());
	}
	IEnumerator fadeInImages(){
		for(int i=0;i<_image.Length;i++){
			if (_image[i].color.a <= 1){
				_color.a += 0.01f;
				_image [i].color = _color;
				yield return new WaitForSeconds (wait);

				if (i == _image.Length - 1) StartCoroutine (fadeInImages());
			}
		}
	}
    IEnumerator fadeInTexts()
    {
        for (int i = 0; i < _text.Length; i++)
        {
            if (_text[i].color.a <= 1)
            {
                textColor.a += 0.01f;
                _text[i].color = textColor;
                yield return new WaitForSeconds(wait);

                if (i == _text.Length - 1) StartCoroutine(fadeInTexts());
            }
        }
    }
        // Update is called once per frame
        void Update () {
		
	}
}
