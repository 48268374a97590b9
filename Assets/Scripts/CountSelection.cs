/*
 * Keeps a count of each kind of collected object and shows progress toward the current level's
 * three collection targets. The level comes from the PlayerPrefs key "LevelNo". Start calls
 * OnSetObjective once, which picks three sprites and writes "count/target" labels into both the
 * objective and dialogue UI slots. Each later setCount call bumps one counter from a tag string
 * and then runs LevelSelection, which refreshes the objective labels and, once all three targets
 * are met, starts completeLevel. Slot order and targets are repeated in both methods and must
 * match.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counters live only in this component, so they start at zero whenever it is created and are never
/// written to PlayerPrefs.
/// </summary>
public class CountSelection : MonoBehaviour
{
    /// <summary>
    /// Three objective slots are expected, because every level branch writes indices 0, 1 and 2; an
    /// array shorter than three throws IndexOutOfRangeException when that branch runs.
    /// </summary>
    public Image[] _objectiveImage;
    public Text[] objectiveText;

    /// <summary>
    /// The dialogue slots mirror the objective slots but only OnSetObjective writes them, so they
    /// keep the starting counts while play goes on.
    /// </summary>
    public Image[] dialogueImage;
    public Text[] dialogueText;

    /// <summary>
    /// One counter per collectible kind, raised by setCount. The names differ from the tags:
    /// "streetlights" raises electricalpolecount, "dump" raises dumpstercount and "signals" raises
    /// signalpolecount.
    /// </summary>
    int conescount = 0;
    int roadsignscount = 0;
    int signalpolecount = 0;
    int electricalpolecount = 0;
    int roadbarriercount = 0;
    int phoneboothcount = 0;
    int trashcancount = 0;
    int dumpstercount = 0;
    int carcount = 0;
    int billboardcount = 0;
    /// <summary>
    /// Activated by completeLevel one second after all three targets of the level are reached.
    /// </summary>
    public GameObject levelComplete;

    public GameObject Collection;

    /// <summary>
    /// OnSetObjective assigns these to the image slots according to the level's objectives;
    /// signalspole goes with signalpolecount and electricpole with electricalpolecount.
    /// </summary>
    public Sprite cones;
    public Sprite roadsigns;
    public Sprite signalspole;
    public Sprite electricpole;
    public Sprite roadbarrier;
    public Sprite phonebooth;
    public Sprite trashcan;
    public Sprite dumpster;
    public Sprite cars;
    public Sprite billboard;
    GameObject tempGameObject;
    /// <summary>
    /// Runs once before the first frame, while every counter is 0, so the labels begin as
    /// "0/target" until setCount is called.
    /// </summary>
    void Start()
    {
        Collection.SetActive(true);
        OnSetObjective();
    }
    /// <summary>
    /// Called with a tag string. The comparisons are exact and case-sensitive, so "Cones" or
    /// "signal" match nothing; such a call changes no counter but still refreshes the labels
    /// through LevelSelection. The tests are separate ifs, but since the strings all differ, at
    /// most one counter rises per call.
    /// </summary>
    public void setCount(string Mytag)
    {
        if (Mytag == "cones")
        {
            conescount += 1;
        }
        if (Mytag == "roadsigns")
        {
            roadsignscount += 1;
        }
        if (Mytag == "signals")
        {
            signalpolecount += 1;
        }
        // The "streetlights" tag counts toward the electric-pole objectives, which use the
        // electricpole sprite.
        if (Mytag == "streetlights")
        {
            electricalpolecount += 1;
        }
        if (Mytag == "barrier")
        {
            roadbarriercount += 1;
        }
        if (Mytag == "phonebooth")
        {
            phoneboothcount += 1;
        }
        if (Mytag == "trash")
        {
            trashcancount += 1;
        }
        // The "dump" tag feeds the dumpster objectives of levels 5, 8 and 10.
        if (Mytag == "dump")
        {
            dumpstercount += 1;
        }
        if (Mytag == "car")
        {
            carcount += 1;
        }
        if (Mytag == "billboard")
        {
            billboardcount += 1;
        }
        // Re-evaluated after every call, so completion is detected on the very call that fills the
        // last missing target.
        LevelSelection();
    }

    /// <summary>
    /// Reads "LevelNo" again in each if. PlayerPrefs.GetInt returns 0 when the key is missing, and
    /// any value outside 1 to 15 matches no branch, leaving the labels untouched and the level
    /// unable to complete. Within a branch each label is rewritten only while its count is at most
    /// the target, so after overshooting it stays at the last value written. For example, level 1
    /// cars going 2 then 3 leaves "2/2".
    /// </summary>
    public void LevelSelection()
    {
        // Level 1 targets are cars 2, cones 2 and signal poles 2, in slots 0, 1 and 2.
        if (PlayerPrefs.GetInt("LevelNo") == 1)
        {
            if (carcount <= 2)
            {
                // Adding an int to a string already yields a string such as "1/2"; the ToString
                // call returns it unchanged.
                objectiveText[0].text = (carcount + "/" + 2).ToString();
            }
            if (conescount <= 2)
            {
                objectiveText[1].text = (conescount + "/" + 2).ToString();
            }
            if (signalpolecount <= 2)
            {
                objectiveText[2].text = (signalpolecount + "/" + 2).ToString();
            }
            // All three targets must hold at once. Counts of 2, 2 and 1 keep the level running;
            // the next signal pole makes it 2, 2 and 2 and starts completion.
            if (carcount >= 2 && conescount >= 2 && signalpolecount >= 2)
            {
                // Completion is delayed by the coroutine rather than done here, so the final label
                // update stays visible for a second.
                StartCoroutine(completeLevel());
            }
        }
        // Level 2 targets are road signs 3, electric poles 2 and phone booths 3.
        if (PlayerPrefs.GetInt("LevelNo") == 2)
        {
            if (roadsignscount <= 3)
            {
                objectiveText[0].text = (roadsignscount + "/" + 3).ToString();
            }
            if (electricalpolecount <= 2)
            {
                objectiveText[1].text = (electricalpolecount + "/" + 2).ToString();
            }
            if (phoneboothcount <= 3)
            {
                objectiveText[2].text = (phoneboothcount + "/" + 3).ToString();
            }
            // With road signs at 3, electric poles at 2 and phone booths at 2, the next
            // "phonebooth" call completes level 2.
            if (roadsignscount >= 3 && electricalpolecount >= 2 && phoneboothcount >= 3)
            {
                StartCoroutine(completeLevel());
            }
        }
        // Level 3 targets are trash cans 2, electric poles 4 and barriers 2.
        if (PlayerPrefs.GetInt("LevelNo") == 3)
        {
            if (trashcancount <= 2)
            {
                objectiveText[0].text = (trashcancount + "/" + 2).ToString();
            }
            if (electricalpolecount <= 4)
            {
                objectiveText[1].text = (electricalpolecount + "/"+4).ToString();
            }
            if (roadbarriercount <= 2)
            {
                objectiveText[2].text = (roadbarriercount + "/" + 2).ToString();
            }
            // Reaching 4 electric poles here takes four "streetlights" calls, because the counter
            // only grows within this component.
            if (trashcancount >= 2 && electricalpolecount >= 4 && roadbarriercount >= 2)
            {
                StartCoroutine(completeLevel());
            }
        }
        // Level 4 targets are signal poles 4, cars 4 and phone booths 4.
        if (PlayerPrefs.GetInt("LevelNo") == 4)
        {
            
            if (signalpolecount <= 4)
            {
                objectiveText[0].text = (signalpolecount + "/" + 4).ToString();
            }
            if (carcount <= 4)
            {
                objectiveText[1].text = (carcount + "/" + 4).ToString();
            }
            if (phoneboothcount <= 4)
            {
                objectiveText[2].text = (phoneboothcount + "/" + 4).ToString();
            }
            if (signalpolecount >= 4 && carcount >= 4 && phoneboothcount >= 4)
            {
                StartCoroutine(completeLevel());
            }
        }
        // Level 5 targets are road signs 4, cones 3 and dumpsters 4; cones use a lower target than
        // the other two.
        if (PlayerPrefs.GetInt("LevelNo") == 5)
        {
            if (roadsignscount <= 4)
            {
                objectiveText[0].text = (roadsignscount + "/" + 4).ToString();
            }
            if (conescount <= 3)
            {
                objectiveText[1].text = (conescount + "/" + 3).ToString();
            }
            if (dumpstercount <= 4)
            {
                objectiveText[2].text = (dumpstercount + "/" + 4).ToString();
            }
            if (roadsignscount >= 4 && conescount >= 3 && dumpstercount >= 4)
            {
                StartCoroutine(completeLevel());
            }
        }
        // Level 6 targets are signal poles 5, billboards 2 and phone booths 3.
        if (PlayerPrefs.GetInt("LevelNo") == 6)
        {
            if (signalpolecount <= 5)
            {
                objectiveText[0].text = (signalpolecount + "/"+5).ToString();
            }
            if (billboardcount <= 2)
            {
                objectiveText[1].text = (billboardcount + "/" + 2).ToString();
            }
            if (phoneboothcount <= 3)
            {
                // Builds the same "n/3" text another way: the count is converted first and then
                // concatenated, giving "1/3" for a count of 1.
                objectiveText[2].text = (phoneboothcount).ToString()+"/"+3;
            }
            if (signalpolecount >= 5 && billboardcount >= 2 && phoneboothcount >= 3)
            {
                StartCoroutine(completeLevel());
            }
        }
        // Level 7 asks for 6 of each: barriers, electric poles and cones.
        if (PlayerPrefs.GetInt("LevelNo") == 7)
        {
            if (roadbarriercount <= 6)
            {
                objectiveText[0].text = (roadbarriercount + "/" + 6).ToString();
            }
            if (electricalpolecount <= 6)
            {
                objectiveText[1].text = (electricalpolecount + "/" + 6).ToString();
            }
            if (conescount <= 6)
            {
                objectiveText[2].text = (conescount + "/" + 6).ToString();
            }
            if (roadbarriercount >= 6 && electricalpolecount >= 6 && conescount >= 6)
            {
                StartCoroutine(completeLevel());
            }
        }
        // Level 8 targets are dumpsters 6, cars 5 and billboards 4.
        if (PlayerPrefs.GetInt("LevelNo") == 8)
        {
            if (dumpstercount <= 6)
            {
                objectiveText[0].text = (dumpstercount + "/" + 6).ToString();
            }
            if (carcount <= 5)
            {
                objectiveText[1].text = (carcount + "/" + 5).ToString();
            }
            if (billboardcount <= 4)
            {
                objectiveText[2].text = (billboardcount + "/" + 4).ToString();
            }
            if (dumpstercount >= 6 && carcount >= 5 && billboardcount >= 4)
            {
                StartCoroutine(completeLevel());
            }
        }
        // Level 9 targets are barriers 7, road signs 8 and cones 8.
        if (PlayerPrefs.GetInt("LevelNo") == 9)
        {
            if (roadbarriercount <= 7)
            {
                objectiveText[0].text = (roadbarriercount + "/" + 7).ToString();
            }
            if (roadsignscount <= 8)
            {
                objectiveText[1].text = (roadsignscount + "/" + 8).ToString();
            }
            if (conescount <= 8)
            {
                objectiveText[2].text = (conescount + "/" + 8).ToString();
            }
            if (roadbarriercount >= 7 && roadsignscount >= 8 && conescount >= 8)
            {
                StartCoroutine(completeLevel());
            }
        }if (PlayerPrefs.GetInt("LevelNo") == 10)
        {
            // Level 10 targets are dumpsters 5, electric poles 8 and cars 7.
            if (dumpstercount <= 5)
            {
                objectiveText[0].text = (dumpstercount + "/" + 5).ToString();
            }
            if (electricalpolecount <= 8)
            {
                objectiveText[1].text = (electricalpolecount + "/" + 8).ToString();
            }
            if (carcount <= 7)
            {
                objectiveText[2].text = (carcount + "/" + 7).ToString();
            }
            if (dumpstercount >= 5 && electricalpolecount >= 8 && carcount >= 7)
            {
                StartCoroutine(completeLevel());
            }
        }
        // Level 11 targets are phone booths 5, cones 10 and signal poles 6.
        if (PlayerPrefs.GetInt("LevelNo") == 11)
        {
            if (phoneboothcount <= 5)
            {
                objectiveText[0].text = (phoneboothcount + "/" + 5).ToString();
            }
            if (conescount <= 10)
            {
                // Two-digit targets work the same way; a cone count of 7 shows "7/10".
                objectiveText[1].text = (conescount + "/" + 10).ToString();
            }
            if (signalpolecount <= 6)
            {
                objectiveText[2].text = (signalpolecount + "/" + 6).ToString();
            }
            if (phoneboothcount >= 5 && conescount >= 10 && signalpolecount >= 6)
            {
                StartCoroutine(completeLevel());
            }
        }if (PlayerPrefs.GetInt("LevelNo") == 12)
        {
            // Level 12 targets are cars 8, road signs 10 and trash cans 8.
            if (carcount <= 8)
            {
                objectiveText[0].text = (carcount + "/" + 8).ToString();
            }
            if (roadsignscount <= 10)
            {
                objectiveText[1].text = (roadsignscount + "/" + 10).ToString();
            }
            if (trashcancount <= 8)
            {
                objectiveText[2].text = (trashcancount + "/" + 8).ToString();
            }
            if (carcount >= 8 && roadsignscount >= 10 && trashcancount >= 8)
            {
                StartCoroutine(completeLevel());
            }
        }
        // Level 13 targets are barriers 8, cars 8 and billboards 4.
        if (PlayerPrefs.GetInt("LevelNo") == 13)
        {
            if (roadbarriercount <= 8)
            {
                objectiveText[0].text = (roadbarriercount + "/" + 8).ToString();
            }
            if (carcount <= 8)
            {
                objectiveText[1].text = (carcount + "/" + 8).ToString();
            }
            if (billboardcount <= 4)
            {
                objectiveText[2].text = (billboardcount + "/" + 4).ToString();
            }
            if (roadbarriercount >= 8 && carcount >= 8 && billboardcount >= 4)
            {
                StartCoroutine(completeLevel());
            }
        }
        // Level 14 targets are electric poles 10, trash cans 10 and phone booths 5.
        if (PlayerPrefs.GetInt("LevelNo") == 14)
        {
            if (electricalpolecount <= 10)
            {
                objectiveText[0].text = (electricalpolecount + "/" + 10).ToString();
            }
            if (trashcancount <= 10)
            {
                objectiveText[1].text = (trashcancount + "/" + 10).ToString();
            }
            if (phoneboothcount <= 5)
            {
                objectiveText[2].text = (phoneboothcount + "/" + 5).ToString();
            }
            if (electricalpolecount >= 10 && trashcancount >= 10 && phoneboothcount >= 5)
            {
                StartCoroutine(completeLevel());
            }
        }
        // Level 15 targets are cars 10, road signs 10 and barriers 8.
        if (PlayerPrefs.GetInt("LevelNo") == 15)
        {
            if (carcount <= 10)
            {
                objectiveText[0].text = (carcount + "/" + 10).ToString();
            }
            if (roadsignscount <= 10)
            {
                objectiveText[1].text = (roadsignscount + "/" + 10).ToString();
            }
            if (roadbarriercount <= 8)
            {
                objectiveText[2].text = (roadbarriercount + "/" + 8).ToString();
            }
            if (carcount >= 10 && roadsignscount >= 10 && roadbarriercount >= 8)
            {
                StartCoroutine(completeLevel());
            }
        }
    }

    /// <summary>
    /// Sets up the three objective slots and the three dialogue slots for the level in "LevelNo".
    /// Slot i in both groups gets the same sprite, and both labels read the current count over the
    /// target. It runs from Start, when every counter is 0, so each label starts at "0/target".
    /// Targets and slot order here repeat those in LevelSelection; changing one without the other
    /// makes the starting label, the running label and the completion test disagree.
    /// </summary>
    public void OnSetObjective()
    {
        if (PlayerPrefs.GetInt("LevelNo") == 1)
        {
            // GetComponent<Image> on an Image element fetches the Image component of the same
            // GameObject, whose sprite is then replaced.
            _objectiveImage[0].GetComponent<Image>().sprite = cars;
            _objectiveImage[1].GetComponent<Image>().sprite = cones;
            _objectiveImage[2].GetComponent<Image>().sprite = signalspole;
            objectiveText[0].text = (carcount + "/" + 2).ToString();
            objectiveText[1].text = (conescount + "/" + 2).ToString();
            objectiveText[2].text = (signalpolecount + "/" + 2).ToString();

            // The dialogue copy is written here only; LevelSelection never touches dialogueImage
            // or dialogueText.
            dialogueImage[0].GetComponent<Image>().sprite = cars;
            dialogueImage[1].GetComponent<Image>().sprite = cones;
            dialogueImage[2].GetComponent<Image>().sprite = signalspole;
            dialogueText[0].text = (carcount + "/" + 2).ToString();
            dialogueText[1].text = (conescount + "/" + 2).ToString();
            dialogueText[2].text = (signalpolecount + "/" + 2).ToString();

        }
        // Slot order road signs, electric poles, phone booths matches the level 2 branch of
        // LevelSelection, giving "0/3", "0/2" and "0/3" at start.
        if (PlayerPrefs.GetInt("LevelNo") == 2)
        {
            _objectiveImage[0].GetComponent<Image>().sprite = roadsigns;
            _objectiveImage[1].GetComponent<Image>().sprite = electricpole;
            _objectiveImage[2].GetComponent<Image>().sprite = phonebooth;
            objectiveText[0].text = (roadsignscount + "/" + 3).ToString();
            objectiveText[1].text = (electricalpolecount + "/" + 2).ToString();
            objectiveText[2].text = (phoneboothcount + "/" + 3).ToString();


            dialogueImage[0].GetComponent<Image>().sprite = roadsigns;
            dialogueImage[1].GetComponent<Image>().sprite = electricpole;
            dialogueImage[2].GetComponent<Image>().sprite = phonebooth;
            dialogueText[0].text = (roadsignscount + "/" + 3).ToString();
            dialogueText[1].text = (electricalpolecount + "/" + 2).ToString();
            dialogueText[2].text = (phoneboothcount + "/" + 3).ToString();
        }
        // Trash cans, electric poles and barriers start as "0/2", "0/4" and "0/2".
        if (PlayerPrefs.GetInt("LevelNo") == 3)
        {
            
            _objectiveImage[0].GetComponent<Image>().sprite = trashcan;
            _objectiveImage[1].GetComponent<Image>().sprite = electricpole;
            _objectiveImage[2].GetComponent<Image>().sprite = roadbarrier;
            objectiveText[0].text = (trashcancount + "/" + 2).ToString();
            objectiveText[1].text = (electricalpolecount + "/" + 4).ToString();
            objectiveText[2].text = (roadbarriercount + "/" + 2).ToString();


            dialogueImage[0].GetComponent<Image>().sprite = trashcan;
            dialogueImage[1].GetComponent<Image>().sprite = electricpole;
            dialogueImage[2].GetComponent<Image>().sprite = roadbarrier;
            dialogueText[0].text = (trashcancount + "/" + 2).ToString();
            dialogueText[1].text = (electricalpolecount + "/" + 4).ToString();
            dialogueText[2].text = (roadbarriercount + "/" + 2).ToString();
        }
        // Level 4 uses the same target of 4 for all three slots.
        if (PlayerPrefs.GetInt("LevelNo") == 4)
        {

            _objectiveImage[0].GetComponent<Image>().sprite = signalspole;
            _objectiveImage[1].GetComponent<Image>().sprite = cars;
            _objectiveImage[2].GetComponent<Image>().sprite = phonebooth;
            objectiveText[0].text = (signalpolecount + "/" + 4).ToString();
            objectiveText[1].text = (carcount + "/" + 4).ToString();
            objectiveText[2].text = (phoneboothcount + "/" + 4).ToString();
            dialogueImage[0].GetComponent<Image>().sprite = signalspole;
            dialogueImage[1].GetComponent<Image>().sprite = cars;
            dialogueImage[2].GetComponent<Image>().sprite = phonebooth;
            dialogueText[0].text = (signalpolecount + "/" + 4).ToString();
            dialogueText[1].text = (carcount + "/" + 4).ToString();
            dialogueText[2].text = (phoneboothcount + "/" + 4).ToString();
        }
        // Cones sit in slot 1 with target 3, between two targets of 4.
        if (PlayerPrefs.GetInt("LevelNo") == 5)
        {

            _objectiveImage[0].GetComponent<Image>().sprite = roadsigns;
            _objectiveImage[1].GetComponent<Image>().sprite = cones;
            _objectiveImage[2].GetComponent<Image>().sprite = dumpster;
            objectiveText[0].text = (roadsignscount + "/" + 4).ToString();
            objectiveText[1].text = (conescount + "/" + 3).ToString();
            objectiveText[2].text = (dumpstercount + "/" + 4).ToString();
            dialogueImage[0].GetComponent<Image>().sprite = roadsigns;
            dialogueImage[1].GetComponent<Image>().sprite = cones;
            dialogueImage[2].GetComponent<Image>().sprite = dumpster;
            dialogueText[0].text = (roadsignscount + "/" + 4).ToString();
            dialogueText[1].text = (conescount + "/" + 3).ToString();
            dialogueText[2].text = (dumpstercount + "/" + 4).ToString();
        }
        // Signal poles, billboards and phone booths start as "0/5", "0/2" and "0/3".
        if (PlayerPrefs.GetInt("LevelNo") == 6)
        {


            _objectiveImage[0].GetComponent<Image>().sprite = signalspole;
            _objectiveImage[1].GetComponent<Image>().sprite = billboard;
            _objectiveImage[2].GetComponent<Image>().sprite = phonebooth;
            objectiveText[0].text = (signalpolecount + "/" + 5).ToString();
            objectiveText[1].text = (billboardcount + "/" + 2).ToString();
            objectiveText[2].text = (phoneboothcount + "/" + 3).ToString();
            dialogueImage[0].GetComponent<Image>().sprite = signalspole;
            dialogueImage[1].GetComponent<Image>().sprite = billboard;
            dialogueImage[2].GetComponent<Image>().sprite = phonebooth;
            dialogueText[0].text = (signalpolecount + "/" + 5).ToString();
            dialogueText[1].text = (billboardcount + "/" + 2).ToString();
            dialogueText[2].text = (phoneboothcount + "/" + 3).ToString();
        }
        // Level 7 shows "0/6" in all three slots at start.
        if (PlayerPrefs.GetInt("LevelNo") == 7)
        {

            _objectiveImage[0].GetComponent<Image>().sprite = roadbarrier;
            _objectiveImage[1].GetComponent<Image>().sprite = electricpole;
            _objectiveImage[2].GetComponent<Image>().sprite = cones;
            objectiveText[0].text = (roadbarriercount + "/" + 6).ToString();
            objectiveText[1].text = (electricalpolecount + "/" + 6).ToString();
            objectiveText[2].text = (conescount + "/" + 6).ToString();
            dialogueImage[0].GetComponent<Image>().sprite = roadbarrier;
            dialogueImage[1].GetComponent<Image>().sprite = electricpole;
            dialogueImage[2].GetComponent<Image>().sprite = cones;
            dialogueText[0].text = (roadbarriercount + "/" + 6).ToString();
            dialogueText[1].text = (electricalpolecount + "/" + 6).ToString();
            dialogueText[2].text = (conescount + "/" + 6).ToString();
        }if (PlayerPrefs.GetInt("LevelNo") == 8)
        {
            // Level 8 starts as "0/6", "0/5" and "0/4" for dumpsters, cars and billboards.
            _objectiveImage[0].GetComponent<Image>().sprite = dumpster;
            _objectiveImage[1].GetComponent<Image>().sprite = cars;
            _objectiveImage[2].GetComponent<Image>().sprite = billboard;
            objectiveText[0].text = (dumpstercount + "/" + 6).ToString();
            objectiveText[1].text = (carcount + "/" + 5).ToString();
            objectiveText[2].text = (billboardcount + "/" + 4).ToString();
            dialogueImage[0].GetComponent<Image>().sprite = dumpster;
            dialogueImage[1].GetComponent<Image>().sprite = cars;
            dialogueImage[2].GetComponent<Image>().sprite = billboard;
            dialogueText[0].text = (dumpstercount + "/" + 6).ToString();
            dialogueText[1].text = (carcount + "/" + 5).ToString();
            dialogueText[2].text = (billboardcount + "/" + 4).ToString();
        }
        // Barriers start at "0/7", road signs and cones at "0/8".
        if (PlayerPrefs.GetInt("LevelNo") == 9)
        {
            _objectiveImage[0].GetComponent<Image>().sprite = roadbarrier;
            _objectiveImage[1].GetComponent<Image>().sprite = roadsigns;
            _objectiveImage[2].GetComponent<Image>().sprite = cones;
            objectiveText[0].text = (roadbarriercount + "/" + 7).ToString();
            objectiveText[1].text = (roadsignscount + "/" + 8).ToString();
            objectiveText[2].text = (conescount + "/" + 8).ToString();
            dialogueImage[0].GetComponent<Image>().sprite = roadbarrier;
            dialogueImage[1].GetComponent<Image>().sprite = roadsigns;
            dialogueImage[2].GetComponent<Image>().sprite = cones;
            dialogueText[0].text = (roadbarriercount + "/" + 7).ToString();
            dialogueText[1].text = (roadsignscount + "/" + 8).ToString();
            dialogueText[2].text = (conescount + "/" + 8).ToString();
        }if (PlayerPrefs.GetInt("LevelNo") == 10)
        {
            // Level 10 starts as "0/5", "0/8" and "0/7" for dumpsters, electric poles and cars.
            _objectiveImage[0].GetComponent<Image>().sprite = dumpster;
            _objectiveImage[1].GetComponent<Image>().sprite = electricpole;
            _objectiveImage[2].GetComponent<Image>().sprite = cars;
            objectiveText[0].text = (dumpstercount + "/" + 5).ToString();
            objectiveText[1].text = (electricalpolecount + "/" + 8).ToString();
            objectiveText[2].text = (carcount + "/" + 7).ToString();
            dialogueImage[0].GetComponent<Image>().sprite = dumpster;
            dialogueImage[1].GetComponent<Image>().sprite = electricpole;
            dialogueImage[2].GetComponent<Image>().sprite = cars;
            dialogueText[0].text = (dumpstercount + "/" + 5).ToString();
            dialogueText[1].text = (electricalpolecount + "/" + 8).ToString();
            dialogueText[2].text = (carcount + "/" + 7).ToString();
        }
        // Phone booths, cones and signal poles start as "0/5", "0/10" and "0/6".
        if (PlayerPrefs.GetInt("LevelNo") == 11)
        {
            _objectiveImage[0].GetComponent<Image>().sprite = phonebooth;
            _objectiveImage[1].GetComponent<Image>().sprite = cones;
            _objectiveImage[2].GetComponent<Image>().sprite = signalspole;
            objectiveText[0].text = (phoneboothcount + "/" + 5).ToString();
            objectiveText[1].text = (conescount + "/" + 10).ToString();
            objectiveText[2].text = (signalpolecount + "/" + 6).ToString();
            dialogueImage[0].GetComponent<Image>().sprite = phonebooth;
            dialogueImage[1].GetComponent<Image>().sprite = cones;
            dialogueImage[2].GetComponent<Image>().sprite = signalspole;
            dialogueText[0].text = (phoneboothcount + "/" + 5).ToString();
            dialogueText[1].text = (conescount + "/" + 10).ToString();
            dialogueText[2].text = (signalpolecount + "/" + 6).ToString();
        }
        // Cars, road signs and trash cans start as "0/8", "0/10" and "0/8".
        if (PlayerPrefs.GetInt("LevelNo") == 12)
        {
            _objectiveImage[0].GetComponent<Image>().sprite = cars;
            _objectiveImage[1].GetComponent<Image>().sprite = roadsigns;
            _objectiveImage[2].GetComponent<Image>().sprite = trashcan;
            objectiveText[0].text = (carcount + "/" + 8).ToString();
            objectiveText[1].text = (roadsignscount + "/" + 10).ToString();
            objectiveText[2].text = (trashcancount + "/" + 8).ToString();
            dialogueImage[0].GetComponent<Image>().sprite = cars;
            dialogueImage[1].GetComponent<Image>().sprite = roadsigns;
            dialogueImage[2].GetComponent<Image>().sprite = trashcan;
            dialogueText[0].text = (carcount + "/" + 8).ToString();
            dialogueText[1].text = (roadsignscount + "/" + 10).ToString();
            dialogueText[2].text = (trashcancount + "/" + 8).ToString();
        }
        // Barriers and cars both start at "0/8", billboards at "0/4".
        if (PlayerPrefs.GetInt("LevelNo") == 13)
        {
            _objectiveImage[0].GetComponent<Image>().sprite = roadbarrier;
            _objectiveImage[1].GetComponent<Image>().sprite = cars;
            _objectiveImage[2].GetComponent<Image>().sprite = billboard;
            objectiveText[0].text = (roadbarriercount + "/" + 8).ToString();
            objectiveText[1].text = (carcount + "/" + 8).ToString();
            objectiveText[2].text = (billboardcount + "/" + 4).ToString();
            dialogueImage[0].GetComponent<Image>().sprite = roadbarrier;
            dialogueImage[1].GetComponent<Image>().sprite = cars;
            dialogueImage[2].GetComponent<Image>().sprite = billboard;
            dialogueText[0].text = (roadbarriercount + "/" + 8).ToString();
            dialogueText[1].text = (carcount + "/" + 8).ToString();
            dialogueText[2].text = (billboardcount + "/" + 4).ToString();
        }
        // Electric poles and trash cans start at "0/10", phone booths at "0/5".
        if (PlayerPrefs.GetInt("LevelNo") == 14)
        {
            _objectiveImage[0].GetComponent<Image>().sprite = electricpole;
            _objectiveImage[1].GetComponent<Image>().sprite = trashcan;
            _objectiveImage[2].GetComponent<Image>().sprite = phonebooth;
            objectiveText[0].text = (electricalpolecount + "/" + 10).ToString();
            objectiveText[1].text = (trashcancount + "/" + 10).ToString();
            objectiveText[2].text = (phoneboothcount + "/" + 5).ToString();
            dialogueImage[0].GetComponent<Image>().sprite = electricpole;
            dialogueImage[1].GetComponent<Image>().sprite = trashcan;
            dialogueImage[2].GetComponent<Image>().sprite = phonebooth;
            dialogueText[0].text = (electricalpolecount + "/" + 10).ToString();
            dialogueText[1].text = (trashcancount + "/" + 10).ToString();
            dialogueText[2].text = (phoneboothcount+"/"+5).ToString();
        }
        // Cars and road signs start at "0/10", barriers at "0/8"; these must match the level 15
        // branch of LevelSelection.
        if (PlayerPrefs.GetInt("LevelNo") == 15)
        {
            _objectiveImage[0].GetComponent<Image>().sprite = cars;
            _objectiveImage[1].GetComponent<Image>().sprite = roadsigns;
            _objectiveImage[2].GetComponent<Image>().sprite = roadbarrier;
            objectiveText[0].text = (carcount + "/" + 10).ToString();
            objectiveText[1].text = (roadsignscount + "/" + 10).ToString();
            objectiveText[2].text = (roadbarriercount + "/" + 8).ToString();
            dialogueImage[0].GetComponent<Image>().sprite = cars;
            dialogueImage[1].GetComponent<Image>().sprite = roadsigns;
            dialogueImage[2].GetComponent<Image>().sprite = roadbarrier;
            dialogueText[0].text = (carcount + "/" + 10).ToString();
            dialogueText[1].text = (roadsignscount + "/" + 10).ToString();
            dialogueText[2].text = (roadbarriercount + "/" + 8).ToString();
        }
    }
    /// <summary>
    /// Waits one second of scaled game time, then shows levelComplete, asks SoundManager.Instance
    /// to stop the gameplay sound and sets Time.timeScale to 0. The wait has to come before the
    /// freeze, because WaitForSeconds counts scaled time and would not elapse while timeScale is 0.
    /// </summary>
    IEnumerator completeLevel()
    {
        yield return new WaitForSeconds(1f);
        levelComplete.SetActive(true);

        SoundManager.Instance.StopSecondGamePlaySound();
        // Freezes scaled time, so deltaTime becomes 0 and physics steps stop until something sets
        // timeScale above zero again.
        Time.timeScale = 0;
    }
}
