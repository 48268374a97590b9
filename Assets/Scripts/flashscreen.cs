/*
 * Fades a group of UI images and a group of texts toward transparent, each through its own
 * coroutine that restarts itself. Start copies one colour per group, taken from the last element,
 * and each step lowers that shared alpha by 0.01 before assigning it to the next element.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class flashscreen : MonoBehaviour
{
    public Image[] _image;
    Color _color;
    public float speed;
    float wait;
    public Text[] _text;
    Color textColor;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < _image.Length; i++)
        {
            _color = _image[i].color;
        }
        for (int i = 0; i < _text.Length; i++)
        {
            textColor = _text[i].color;
        }
        // Speed times 0 is always 0, so each step only yields until a later frame.
        wait = speed* 0f;
        StartCoroutine(fadeOutImages());
        StartCoroutine(fadeOutTexts());
        
    }
    IEnumerator fadeOutImages()
    {

        for (int j = 0; j < _image.Length; j++)
        {
            if (_image[j].color.a >= 0f)
            {
                _color.a -= 0.01f;
                _image[j].color = _color;
                yield return new WaitForSeconds(wait);
                // After the last element a fresh copy starts, repeating the pass from index 0 with
                // the shared alpha lower still.
                if (j == _image.Length - 1) StartCoroutine(fadeOutImages());
                
            }
        }
    }
    IEnumerator fadeOutTexts()
    {

        for (int j = 0; j < _text.Length; j++)
        {
            if (_text[j].color.a >= 0f)
            {
                textColor.a -= 0.01f;
                _text[j].color = textColor;
                yield return new WaitForSeconds(wait);
                if (j == _text.Length - 1) StartCoroutine(fadeOutTexts());

            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
