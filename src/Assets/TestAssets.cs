/*
 * Drives one test button: it becomes interactable once the parent TestsController's testRank
 * equals testLevel, and clicking it calls SetTest to select that test.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestAssets : MonoBehaviour
{
    TestsController testsController;

    public bool isAvailable;

    public int testLevel;

    Button button;
    // Start is called before the first frame update
    void Start()
    {
        testsController = GetComponentInParent<TestsController>();
        button = GetComponent<Button>();

        isAvailable = false;   
      
    }

    // Update is called once per frame
    void Update()
    {
        // isAvailable is only ever set to true here, so a button stays unlocked after testRank
        // moves on.
        if(testsController.testRank == testLevel)
        {

            isAvailable = true;
  

        }

        if(button.interactable != isAvailable)
        {
            button.interactable = isAvailable;
        }
    }

    public void SetTest()
    {
        testsController.currentTest = testLevel;
    }

}
