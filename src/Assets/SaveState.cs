/*
 * Progress data that UserInterface serializes to XML; level and exp start at 0.
 */
using UnityEngine;

[System.Serializable]

public class SaveState{

    public int level;
    public float exp;

    public string username = "Player";

    public bool isTestPassed = true;

}
