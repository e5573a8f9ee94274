/*
 * Runs the letter round. SetEnemy shows a random uppercase letter, the player spells it through
 * ChatInput, and Update compares chatInput.line with it every frame. Any decoded letter ends the
 * round through EnemyDead, which clears and pauses ChatInput; a match first logs a win and picks a
 * new letter. The game then waits for a mouse release before reactivating itself and ChatInput.
 * Begin must run first because it finds the enemy Text and starts ChatInput.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickerGame : MonoBehaviour
{
    [SerializeField]
    private AlphaBet alphaBet;
    [SerializeField]
    private ChatInput chatInput;

    private Text enemy;

    private Button clicker;

    [SerializeField]
    private Text codeText;

    [HideInInspector]
    public bool isActive;

    bool isSwitching;

    void Awake()
    {
        isActive = false;

        isSwitching = false;
    }
    void Update()
    {
        // Input stays paused until the next mouse release; the timer is then restarted so the
        // pause is not counted as a gap.
        if(isSwitching == true)
        {
            if (Input.GetMouseButtonUp(0))
            {
                isSwitching = false;
                isActive = true;
                chatInput.Resume();
                chatInput.ResetTimer();
            }
        }

        if (isActive)
        {
            codeText.text = chatInput.spellingCode;

            // enemy.text is uppercase, and LetterSpace capitalizes the first letter of an empty
            // line, so a single correct letter matches exactly.
            if (enemy.text == chatInput.line)
            {
                Win();
                SetEnemy();
                EnemyDead();
            }

            // This is reached only on a mismatch, because after a win EnemyDead has already set
            // line to null.
            if(chatInput.line != null && chatInput.line != string.Empty && enemy.text != chatInput.line)
            {

                EnemyDead();

            }

        }
    }

    public void Begin()
    {

        enemy = GetComponentInChildren<Text>();
        clicker = GetComponentInChildren<Button>();

        isActive = true;

        SetEnemy();
        EnemyDead();

        chatInput.Begin();

    }

    /// <summary>
    /// Joins each character's digit code with no separator, then maps every digit to a dot or dash;
    /// for example, "ab" gives 12 and 2111, so ".--...".
    /// </summary>
    public string TranslateToMorse(string word)
    {
        AlphaBet alphaBet = FindObjectOfType<AlphaBet>();

        int[] letterNumbers = new int[word.Length];

        string numbers = string.Empty;
        int i = 0;

        foreach (char letter in word)
        {

            letterNumbers[i] = alphaBet.translateLetter(letter);

            numbers = numbers + letterNumbers[i];

            i++;

        }


        string[] codeLetters = new string[numbers.Length];

        i = 0;

        foreach (char number in numbers)
        {

            if (number == '1')
            {

                codeLetters[i] = codeLetters[i] + alphaBet.codeLetters[0];

            }
            else if (number == '2')
            {
                codeLetters[i] = codeLetters[i] + alphaBet.codeLetters[1];

            }
            else if (number == ' ')
            {

                if (i != numbers.Length - 1) { codeLetters[i] = codeLetters[i] + ' '; }

            }

            else
            {

                Debug.LogError("Got a number greater than 2 in TranslateToMorse function");

            }

            i++;

        }

        string translatedWord = string.Empty;

        for (int j = 0; j < numbers.Length; j++)
        {

            translatedWord = translatedWord + codeLetters[j];

        }

        return translatedWord;

    }


    void SetEnemy()
    {
        int letterIndex = Random.Range(0, alphaBet.letters.Length);

        enemy.text = alphaBet.letters[letterIndex].ToUpperInvariant();
    }

    public void Win()
    {
        Debug.Log(enemy.text + " Executed");

    }

    public void EnemyDead()
    { 
        chatInput.currentCodeLetter = 0;

        chatInput.spellingCode = null;

        chatInput.line = null;     

        chatInput.ResetTimer();

        isSwitching = true;
        isActive = false;

        chatInput.Exit();
    }

    public void Leave()
    {
        isActive = false;
        isSwitching = false;

        chatInput.line = string.Empty;
        chatInput.currentCodeLetter = 0;

        chatInput.spellingCode = null;

        chatInput.ResetTimer();
        chatInput.Exit();
    }

}
