using UnityEngine;
using UnityEngine.UI;

public class LerningGameWords : MonoBehaviour
{
    UserInterface userInterface;


    [SerializeField]
    private ChatInput chatInput;

    /// <summary>
    /// Each entry goes through AlphaBet.translateLetter, so every character must appear in
    /// AlphaBet.letters.
    /// </summary>
    public string[] words = { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

    [SerializeField]
    private Text wordText;

    [SerializeField]
    private Text codeText;

    [SerializeField]
    private Text SpellingCode;

    [SerializeField]
    private Text writeText;    

    [SerializeField]
    private GameObject ExitButton;

    [SerializeField]
    private GameObject RestartButton;

    [SerializeField]
    private GameObject WinPanel;

    int wordIndex;

    bool inHelp;

    [HideInInspector]
    public bool isActive;

    bool isReseting;

    int levelChallenge;
    void Awake()
    {
        Leave();
        isReseting = false;            
    }

    void Update()
    {
        // After a restart, input waits for a mouse release so the click in progress isn't read as
        // code.
        if (isReseting)
        {

            if (Input.GetMouseButtonUp(0))
            {
                isReseting = false;

                isActive = true;
                chatInput.isActive = true;
                chatInput.ResetTimer();
            }
        }else if (isActive)
        {
            writeText.text = chatInput.line;
            SpellingCode.text = chatInput.spellingCode;

            // Case-insensitive, and also accepts the trailing space that WordSpace appends.
            if (writeText.text.ToLower() == wordText.text.ToLower() || writeText.text.ToLower() == wordText.text.ToLower() + " ")
            {
                Win();

                chatInput.isActive = false;
                
            }
        }

    }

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

    /// <summary>
    /// Pauses input. ReturnHelp resumes without resetting the timer, so the pause counts toward the
    /// next hold or gap.
    /// </summary>
    public void Help()
    {
        chatInput.Exit();
    }

    public void ReturnHelp()
    {
        chatInput.Resume();
    }

    public void Begin()
    {

        if(userInterface == null) { userInterface = FindObjectOfType<UserInterface>(); }
        chatInput.line = string.Empty;

        // state.level indexes testChallange directly, so it must stay within 0 to 5. The value
        // bounds which words can be picked.
        levelChallenge = userInterface.testChallange[userInterface.state.level];

        // The upper bound is exclusive: a challenge of 6 picks from "a" to "f".
        wordIndex = Random.Range(0, levelChallenge);
        wordText.text = words[wordIndex];

        string translatedWord = TranslateToMorse(words[wordIndex]);

        codeText.text = translatedWord;

        chatInput.Begin();
       
        isActive = true;
    }

    public void Win()
    {
        isActive = false;
        chatInput.isActive = false;

        WinPanel.SetActive(true);


        ExitButton.SetActive(false);
        RestartButton.SetActive(false);

        levelChallenge = userInterface.testChallange[userInterface.state.level];

        // Each win grants 100 / challenge, for example 100 / 6 ≈ 16.67, so six wins reach the 99.9
        // level-up threshold.
        userInterface.GetExp(100f / levelChallenge);    
        
    }

    public void Leave()
    {
        isActive = false;
        isReseting = false;

        ExitButton.SetActive(true);
        RestartButton.SetActive(true);

        chatInput.line = string.Empty;
        writeText.text = string.Empty;

        chatInput.Exit();

    }

    public void Exit()
    {
        Leave();
        chatInput.ResetTimer();
    }

    /// <summary>
    /// With no symbols pending, a new word starts at once. Otherwise it only clears input and waits
    /// for a release.
    /// </summary>
    public void Restart()
    {
        bool restartAfterLeaving = false;
        // Checked before the reset below, which nulls spellingCode.
        if(chatInput.spellingCode == string.Empty || chatInput.spellingCode == null) { restartAfterLeaving = true; }

        chatInput.currentCodeLetter = 0;

        chatInput.spellingCode = null;

        chatInput.sameLetterPlace = 0;
        chatInput.ResetTimer();

        chatInput.line = null;

        isReseting = true;
        isActive = false;
        chatInput.isActive = false;

        if (restartAfterLeaving == true)
        {
            Begin();
        }
    }
}
