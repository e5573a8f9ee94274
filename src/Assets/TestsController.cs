/*
 * Tracks which test is unlocked (testRank) and which one is selected (currentTest); currentTest is
 * set by the TestAssets buttons beneath it.
 */
using UnityEngine;

public class TestsController : MonoBehaviour
{
    UserInterface userInterface;

    TestAssets[] testAssets;

    public int testRank;

    public int currentTest;

    void Start()
    {
        testAssets = GetComponentsInChildren<TestAssets>();

    }

    public void Begin()
    {

        if(userInterface == null) { userInterface = FindObjectOfType<UserInterface>(); }

        // Level 1 unlocks the first test. At higher levels the rank follows the level only while
        // that level's test is unpassed; otherwise testRank keeps its value.
        if (userInterface.state.level == 1)
        {

            testRank = 1;

        }else if (userInterface.state.isTestPassed == false)
        {
            testRank = userInterface.state.level;
            
        }

    }

    public void TestPassed()
    {

    }

}
