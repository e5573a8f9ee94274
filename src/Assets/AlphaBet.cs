/*
 * Holds the Morse lookup tables. Each entry of alphabet is the code of the letter at the same
 * index in letters, written as decimal digits read left to right, where 1 stands for a dot and 2
 * for a dash (codeLetters[0] and [1]). The translateLetter overloads map an index to its letter
 * and a character to its numeric code.
 */
using UnityEngine;

public class AlphaBet : MonoBehaviour
{

    /// <summary>
    /// For example, "a" is 12 (".-") and "b" is 2111 ("-..."); no entry is 0.
    /// </summary>
    public int[] alphabet = { 12, 2111, 2121, 211, 1, 1121, 221, 1111, 11, 1222, 212, 1211, 22, 21, 222, 1221, 2212, 121, 111, 2, 112, 1112, 122, 2112, 2122, 2211, 22222, 12222, 11222, 11122, 11112, 11111, 21111, 22111, 22211, 22221 };
    public string[] letters = { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
    public string[] codeLetters = { ".", "-" };

    [HideInInspector]
    public string[] testsNames = { "Test 1 (A-F)", "Test 2 (G-K)", "Test 3 (L-P)", "Test 4 (Q-U)", "Test 5 (V-Z)", "Test 6 (0-10)" };

    public string translateLetter(int letterIndex)
    {

        return letters[letterIndex];

    }

    /// <summary>
    /// Case-insensitive linear search over letters; it returns 0, which is never a valid code, when
    /// the character is not found, e.g. a space.
    /// </summary>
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
