/*
 * Owns the saved progress. Awake loads SaveState from PlayerPrefs, creating and saving defaults
 * when none exist, and Save writes it back as XML on request and on quit. Update watches exp and
 * levels the player up, which locks exp gain until TestPassed is called, plays a video ad and
 * opens the level-up message naming the next test.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserInterface : MonoBehaviour
{
    public static UserInterface instance;

    public SaveState state;

    [SerializeField]
    private GameObject levelUpMassage;

    [SerializeField]
    private Text testName;

    [HideInInspector]
    public int[] testChallange = { 6, 10, 15, 20, 25, 36 };

    void Awake()
    {

        if(instance != null)
        {
            Destroy(transform.gameObject);
        }

        instance = this;

        Load();


        Debug.Log(state.Serialize());
    }

    public void Save()
    {
        PlayerPrefs.SetString("saveMorseChat", state.Serialize());
    }

    public void Load()
    {

        if (PlayerPrefs.HasKey("saveMorseChat"))
        {

            state = PlayerPrefs.GetString("saveMorseChat").Deserialize<SaveState>();


        }
        else
        {
            state = new SaveState();
            Save();
        }

    }

    public void ResetSave()
    {
        PlayerPrefs.DeleteKey("saveMorseChat");
        state = new SaveState();
        Save();
    }

    public void OnApplicationQuit()
    {
        Save();
    }

    void Update()
    {

        // For example, going from level 1 to level 2 resets exp to 0 and shows testsNames[1].
        if (state.exp > 99.9f && state.level <= 6)
        {
            state.level = state.level + 1;

            state.exp = 0;

            state.isTestPassed = false;

            AdsManager adsManager;
            adsManager = FindObjectOfType<AdsManager>();
            adsManager.Reward("?");
            adsManager.ShowAd("video");

            AlphaBet alphaBet = FindObjectOfType<AlphaBet>();

            levelUpMassage.SetActive(true);
            testName.text = alphaBet.testsNames[state.level - 1] + "\n";
        }
    }

    public void GetExp(float expGain)
    {
        // Experience accumulates only while the current level's test is passed.
        if (state.isTestPassed == true) { state.exp = state.exp + expGain; }

    }

    public void TestPassed()
    {

        state.isTestPassed = true;
    }
}
