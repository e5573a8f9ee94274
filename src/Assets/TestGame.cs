/*
 * Quizzes the player on one Morse code at a time. Begin picks a random letter from the range the
 * current test allows and shows its dots and dashes, and TestInput checks the typed answer. A
 * right answer marks the test passed, plays a video ad and starts a new question.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestGame : MonoBehaviour
{
    UserInterface userInterface;

    [SerializeField]
    private AlphaBet alphaBet;

    [SerializeField]
    private TestsController testsController;

    [SerializeField]
    private Text codeText;

    private string codeString;
    private string codeLetter;

    int[] usedWords;

    

    public void Begin()
    {

        if(userInterface == null) { userInterface = FindObjectOfType<UserInterface>(); }

        // testChallange gives how many leading entries of the alphabet each test draws from.
        // currentTest counts from 1, so test 1 picks among the first 6 letters, a to f.
        int letterIndex = Random.Range(0, userInterface.testChallange[testsController.currentTest - 1]);

        codeString = alphaBet.alphabet[letterIndex].ToString();
        codeLetter = alphaBet.letters[letterIndex];


        usedWords = new int[userInterface.testChallange[testsController.currentTest - 1]];

        char[] codeChars = codeString.ToCharArray();

        codeString = string.Empty;

        // Digit 1 becomes a dot and 2 a dash, so 1121 gives "..-.".
        for (int i = 0; i < codeChars.Length; i++)
        {
            if(codeChars[i] == '1')
            {
                codeString = codeString + ".";
            }else if (codeChars[i] == '2')
            {
                codeString = codeString + "-";
            }
        }

        codeText.text = codeString;

    }

    public void TestInput(string input)
    {
        // An exact, case-sensitive match against the lowercase entry in letters.
        if (codeLetter == input)
        {
            Debug.Log("Test: Right");

                Win();
                Begin();
           
        }
    }

    void Win()
    {
        userInterface.TestPassed();
        testsController.TestPassed();
        AdsManager adsManager;
        adsManager = FindObjectOfType<AdsManager>();
        adsManager.Reward("?");
        adsManager.ShowAd("video");
    }

}
