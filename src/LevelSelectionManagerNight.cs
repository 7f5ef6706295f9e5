/*
 * Drives a night-mode level-select screen. Start clears pause state and enables the first level
 * button. It then enables the button of any level from 2 to 10 whose saved "NightLevelN"
 * preference is 1. Buttons are only ever switched on here, so a locked level keeps whatever
 * non-interactable state the scene gave it. Back and level_start each trigger a fade on a scene
 * object named "Fade", then load a scene after a fixed wait. level_start also saves the chosen
 * level number first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionManagerNight : MonoBehaviour
{
    /// <summary>
    /// Each levelN object needs a Button component. Without one, GetComponent returns null and
    /// setting interactable throws.
    /// </summary>
    public GameObject level1;
    public GameObject level2;
    public GameObject level3;
    public GameObject level4;
    public GameObject level5;
    public GameObject level6;
    public GameObject level7;
    public GameObject level8;
    public GameObject level9;
    public GameObject level10;

    // Use this for initialization
    void Start()
    {
        // This runs first so that time scale is back to 1 before the delayed scene loads below
        // depend on it.
        _Continue();
        level1.GetComponent<Button>().interactable = true;
        // GetInt returns 0 for a key that was never saved, so an unsaved level counts as locked.
        // The else-if ladder picks the lowest unlocked level from 2 upward, then tests every
        // higher key inside that branch. The result is the same as testing levels 2 to 10 one by
        // one. For example, with NightLevel2 unset and NightLevel3 and NightLevel7 set to 1, the
        // second branch enables level 3 and then level 7.
        if (PlayerPrefs.GetInt("NightLevel2") == 1)
        {
            level2.GetComponent<Button>().interactable = true;
            if (PlayerPrefs.GetInt("NightLevel3") == 1)
            {
                level3.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel4") == 1)
            {
                level4.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel5") == 1)
            {
                level5.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel6") == 1)
            {
                level6.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel7") == 1)
            {
                level7.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel8") == 1)
            {
                level8.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel9") == 1)
            {
                level9.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel10") == 1)
            {
                level10.GetComponent<Button>().interactable = true;
            }

        }
        else if (PlayerPrefs.GetInt("NightLevel3") == 1)
        {
            level3.GetComponent<Button>().interactable = true;
            if (PlayerPrefs.GetInt("NightLevel4") == 1)
            {
                level4.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel5") == 1)
            {
                level5.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel6") == 1)
            {
                level6.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel7") == 1)
            {
                level7.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel8") == 1)
            {
                level8.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel9") == 1)
            {
                level9.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel10") == 1)
            {
                level10.GetComponent<Button>().interactable = true;
            }

        }
        else if (PlayerPrefs.GetInt("NightLevel4") == 1)
        {
            level4.GetComponent<Button>().interactable = true;
            if (PlayerPrefs.GetInt("NightLevel5") == 1)
            {
                level5.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel6") == 1)
            {
                level6.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel7") == 1)
            {
                level7.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel8") == 1)
            {
                level8.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel9") == 1)
            {
                level9.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel10") == 1)
            {
                level10.GetComponent<Button>().interactable = true;
            }

        }
        else if (PlayerPrefs.GetInt("NightLevel5") == 1)
        {
            level5.GetComponent<Button>().interactable = true;
            if (PlayerPrefs.GetInt("NightLevel6") == 1)
            {
                level6.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel7") == 1)
            {
                level7.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel8") == 1)
            {
                level8.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel9") == 1)
            {
                level9.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel10") == 1)
            {
                level10.GetComponent<Button>().interactable = true;
            }

        }
        else if (PlayerPrefs.GetInt("NightLevel6") == 1)
        {
            level6.GetComponent<Button>().interactable = true;
            if (PlayerPrefs.GetInt("NightLevel7") == 1)
            {
                level7.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel8") == 1)
            {
                level8.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel9") == 1)
            {
                level9.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel10") == 1)
            {
                level10.GetComponent<Button>().interactable = true;
            }

        }
        else if (PlayerPrefs.GetInt("NightLevel7") == 1)
        {
            level7.GetComponent<Button>().interactable = true;
            if (PlayerPrefs.GetInt("NightLevel8") == 1)
            {
                level8.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel9") == 1)
            {
                level9.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel10") == 1)
            {
                level10.GetComponent<Button>().interactable = true;
            }

        }
        else if (PlayerPrefs.GetInt("NightLevel8") == 1)
        {
            level8.GetComponent<Button>().interactable = true;
            if (PlayerPrefs.GetInt("NightLevel9") == 1)
            {
                level9.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("NightLevel10") == 1)
            {
                level10.GetComponent<Button>().interactable = true;
            }

        }
        else if (PlayerPrefs.GetInt("NightLevel9") == 1)
        {
            level9.GetComponent<Button>().interactable = true;
            if (PlayerPrefs.GetInt("NightLevel10") == 1)
            {
                level10.GetComponent<Button>().interactable = true;
            }

        }
        else if (PlayerPrefs.GetInt("NightLevel10") == 1)
        {
            level10.GetComponent<Button>().interactable = true;

        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Back()
    {
        // The fader is looked up by name when Back is called. If there is no active object named
        // "Fade" with a fadeing component, this line throws and no scene load is scheduled.
        GameObject.Find("Fade").GetComponent<fadeing>().beginfade(1);
        // The integer 4 binds to the float coroutine overload, not to this parameterless method.
        // The 4-second wait gives the fade time to play before "MissionMod" replaces the scene.
        StartCoroutine(Back(4));

    }
    IEnumerator Back(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);


        // LoadScene replaces the current scene, so the coroutine ends along with this object.
        SceneManager.LoadScene("MissionMod");
    }
    IEnumerator Playlevel1()
    {
        yield return SceneManager.LoadSceneAsync("Episode1");

    }
    IEnumerator Main_menu()
    {

        yield return SceneManager.LoadSceneAsync("Menu");
    }
    public void level_start(int levelNumber)
    {
        // The number is saved before the fade, so it is already in PlayerPrefs when the next scene
        // loads.
        PlayerPrefs.SetInt("Levelnumber", levelNumber);
        GameObject.Find("Fade").GetComponent<fadeing>().beginfade(1);
        // The f suffix matters here. With an int literal, the call would bind to the void overload
        // above and would not compile as an argument to StartCoroutine.
        StartCoroutine(level_start(2f));


    }
    IEnumerator level_start(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);


        // The same scene loads whatever levelNumber was. The choice is carried only by the
        // "Levelnumber" preference.
        SceneManager.LoadScene("NightAnimationScene");
    }
    public void _Continue()
    {
        // WaitForSeconds counts scaled time. If a pause had left timeScale at 0, the waits in Back
        // and level_start would never finish.
        Time.timeScale = 1;

        // This resets the saved "pausemenu" value to 0 every time Start runs or this method is
        // called.
        PlayerPrefs.SetInt("pausemenu", 0);
    }


}
