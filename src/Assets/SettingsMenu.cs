/*
 * Writes a nickname into the shared UserInterface state; the change reaches PlayerPrefs only when
 * UserInterface saves.
 */
using UnityEngine;

public class SettingsMenu : MonoBehaviour
{
    UserInterface userInterface;

    void Start()
    {
        userInterface = FindObjectOfType<UserInterface>();
    }

    public void SetNickname(string nickname)
    {
        userInterface.state.username = nickname;
    }

}
