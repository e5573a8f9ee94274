/*
 * Turns mouse presses into Morse letters. Update times each hold and each gap, and on release adds
 * a dot or dash to currentCodeLetter and spellingCode. On the next press it decides whether the
 * gap continues the letter, ends it, or ends a word. Finished letters are decoded through AlphaBet
 * and appended to line, which ClickerGame reads and clears. Begin must run first because it looks
 * up alphaBet and resets the per-letter state; Exit and Resume only toggle isActive.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatInput : MonoBehaviour
{
    /// <summary>
    /// Seconds since the last press, release or reset, refreshed from timer by StartTimer every
    /// active frame.
    /// </summary>
    [SerializeField]
    private float time;
    private float timer;

    [HideInInspector]
    public AlphaBet alphaBet;

    public string line;
    public float currentCodeLetter;

    [HideInInspector]
    public string spellingCode;

    [HideInInspector]
    public bool isActive;
    
    /// <summary>
    /// Power of ten at which the next dot or dash is added, so symbols accumulate units first.
    /// </summary>
    public int sameLetterPlace;

    /// <summary>
    /// True while a press is held and waiting for its release; false while waiting for the next
    /// press.
    /// </summary>
    bool isLetter = true;
    public void StartTimer()
    {
        time = Time.time - timer;

    }

    public void ResetTimer()
    {
        time = 0;

        timer = Time.time;

        StartTimer();

    }


    void Awake()
    {

        Exit();
    }

    public void Begin()
    {
        alphaBet = FindObjectOfType<AlphaBet>();

        sameLetterPlace = 0;
        currentCodeLetter = 0;
        isLetter = false;

        spellingCode = null;

        ResetTimer();

        isActive = true;
    }

    void Update()
    {

        if (isActive)
        {
            StartTimer();
            
            if (Input.GetMouseButtonDown(0))
            {
                // time already holds the gap StartTimer measured this frame, so restarting timer
                // here does not change the checks below.
                timer = Time.time;

                if (!isLetter)
                {

                    // A gap of up to 1 second keeps the same letter, up to 3 seconds ends it, and
                    // anything longer ends the word.
                    if (time <= 1)
                    {

                        sameLetterPlace = sameLetterPlace + 1;
                        isLetter = true;
                    }
                    else if (time <= 3)
                    {
                        LetterSpace();

                        sameLetterPlace = 0;
                        currentCodeLetter = 0;
                        spellingCode = string.Empty;
                        isLetter = true;
                    }
                    else
                    {
                        WordSpace();

                        sameLetterPlace = 0;
                        currentCodeLetter = 0;
                        spellingCode = string.Empty;
                        isLetter = true;
                    }

                    timer = Time.time;
                }
            }

                if (Input.GetMouseButtonUp(0))
                {
                    if (isLetter)
                    {

                        // A hold of up to 1 second is a dot and up to 3 seconds a dash; a longer
                        // hold is taken as a word break.
                        if (time <= 1)
                        {
                            // Mathf.Pow returns a float, so it is parsed back to an int through
                            // its string form; for example, the third symbol of a letter adds 100
                            // for a dot or 200 for a dash.
                            float number = Mathf.Pow(10, sameLetterPlace);
                            int intNumber = int.Parse(number.ToString());

                            currentCodeLetter = currentCodeLetter + intNumber;
                            spellingCode = spellingCode + ".";


                        }
                        else if (time <= 3)
                        {
                            float number = Mathf.Pow(10, sameLetterPlace);
                            int intNumber = int.Parse(number.ToString());

                            currentCodeLetter = currentCodeLetter + (2 * intNumber);
                            spellingCode = spellingCode + "-";

                        }
                        else
                        {
                            WordSpace();

                            sameLetterPlace = 0;
                            currentCodeLetter = 0;
                            spellingCode = string.Empty;

                        }
                        isLetter = false;
                        timer = Time.time;
                    }
                }
            
        }
    }

    /// <summary>
    /// Symbols were stored units first, so the digits are reversed to match the left-to-right codes
    /// in AlphaBet. A dot then a dash gives 1 + 20 = 21, reversed to 12, which is "a". A code with
    /// no match adds nothing to line.
    /// </summary>
    void LetterSpace()
    {
        int totalCodeLetter = 0;
        char[] letterChar = currentCodeLetter.ToString().ToCharArray();

        int place = 0;

        for (int i = letterChar.Length - 1; i >= 0; i--)
        {
            float number = Mathf.Pow(10, place);
            char charInArray = letterChar[place];
            totalCodeLetter = totalCodeLetter + (int.Parse(charInArray.ToString()) * int.Parse(number.ToString()));


            place = place + 1;
        }

        currentCodeLetter = totalCodeLetter;

        string translatedLetter = string.Empty;

        for (int i = 0; i < alphaBet.alphabet.Length; i++)
        {


            if (currentCodeLetter == alphaBet.alphabet[i])
            {
                translatedLetter = alphaBet.translateLetter(i);

            }

        }

        // A lone space left by a word break is dropped, so the next letter starts an empty line
        // and is capitalized.
        if(line == " ")
        {
            line = null;
        }

        if(line == string.Empty || line == null)
        {
            translatedLetter = translatedLetter.ToUpperInvariant();
        }

        line = line + translatedLetter;
    }

    void WordSpace()
    {
        LetterSpace();
        line = line + ' ';
    }

    public void Exit()
    {
        isActive = false;
    }
    public void Resume()
    {
        isActive = true;
    }



}
