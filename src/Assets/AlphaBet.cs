using UnityEngine;

public class AlphaBet : MonoBehaviour
{

    public int[] alphabet;
    public string[] letters;
    public string[] codeLetters;

    [HideInInspector]
    public string[] testsNames = { "Test 1 (A-F)", "Test 2 (G-K)", "Test 3 (L-P)", "Test 4 (Q-U)", "Test 5 (V-Z)", "Test 6 (0-10)" };

    public string translateLetter(int letterIndex)
    {

        return letters[letterIndex];

    }

    public int translateLetter(char letter)
    {
        int translationResult = 0;
        string letterToString = letter.ToString();
        letterToString.ToLower();

        for (int i = 0; i < letters.Length; i++)
        {

            if(letterToString.ToLower() == letters[i].ToLower())
            {
                translationResult = alphabet[i];
            }
        }

        if(translationResult == 0)
        {
            Debug.Log("Failed to translate lettet in the AlphaBet script");
        }

        return translationResult;
    }
}
