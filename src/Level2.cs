/*
 * Runs one level's enemy wave on a fixed clock. Start clears the shared kill counter, plays the go
 * clip and starts a chain of coroutines: each one waits, activates one enemy and starts the next,
 * so changing one delay shifts every later spawn. Update runs the 3-2-1 countdown from time and
 * checks two cues every frame. The troop cue follows solider1, and the backup cue follows solider7
 * and is hidden again 9 s later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level2 : MonoBehaviour
{
    public GameObject MissionCompleteScreen;

    public AudioClip CountDownTimerGo;

    public GameObject countDownTimer1, countDownTimer2, countDownTimer3;

    /// <summary>
    /// Enemies that the chain activates one at a time. The schedule expects them to start inactive;
    /// otherwise a cue keyed on one of them would show on the first frame.
    /// </summary>
    public GameObject solider1,
            solider2,
            solider3,
            solider4,
            solider5,
            solider6,
            solider7,
            solider8,
            solider9,
            solider10,
            solider11;

    public GameObject rocketsolider1, rocketsolider2, rocketsolider3;

    public GameObject enemyCar1,
            backupSoundEffect,
            enemyTropsCommingSoundEffect;

    /// <summary>
    /// Countdown seconds. Update stops lowering it once it is at or below zero, so it ends at a
    /// small negative value rather than exactly 0.
    /// </summary>
    float time = 3f;
    /// <summary>
    /// Latch so that the backup cue is shown, and its hide coroutine started, only once.
    /// </summary>
    bool backUpSoundCalled;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        AudioSource.PlayClipAtPoint(CountDownTimerGo, transform.position);

        // A static field keeps its value across scene loads, so the count is cleared here before
        // any enemy appears.
        KillCount.kill = 0;

        StartCoroutine(WaitForIt(4f));
    }

    // Update is called once per frame
    void Update()
    {
        if (time > 0)
        {
            time -= 1f * Time.deltaTime;
        }
        // The thresholds nest, so at lower values every earlier block runs too, and each later
        // block undoes the one before it in the same frame. At time 0.5, digits 3 and 2 are
        // switched on and off again, leaving only 1 visible.
        if (time <= 3)
        {
            countDownTimer3.SetActive(true);
        }
        if (time <= 2)
        {
            countDownTimer3.SetActive(false);
            countDownTimer2.SetActive(true);
        }
        if (time <= 1)
        {
            countDownTimer2.SetActive(false);
            countDownTimer1.SetActive(true);
        }
        if (time <= 0)
        {
            countDownTimer1.SetActive(false);
        }
        EnemyTropsCommingSoundEffect();
        CallBackUpSoundEffect();
    }

    /// <summary>
    /// Only ever turns the troop cue on. From about 18 s it stays active, even if solider1 is later
    /// deactivated.
    /// </summary>
    void EnemyTropsCommingSoundEffect()
    {
        if (solider1.activeInHierarchy)
        {
            enemyTropsCommingSoundEffect.SetActive(true);
        }
    }

    /// <summary>
    /// Runs every frame. The first frame that solider7 is active, at about 67 s, shows the cue and
    /// starts the one 9 s coroutine that hides it.
    /// </summary>
    void CallBackUpSoundEffect()
    {
        if (solider7.activeInHierarchy && !backUpSoundCalled)
        {
            backUpSoundCalled = true;
            backupSoundEffect.SetActive(true);
            StartCoroutine(WaitCallBackUpSoundEffect(9f));
        }
    }

    IEnumerator WaitCallBackUpSoundEffect(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        backupSoundEffect.SetActive(false);
    }

    /// <summary>
    /// Each link waits waitTime, activates one object and starts the next link with its own delay.
    /// Cumulative times: solider1 18 s, solider2 22, rocketsolider1 and solider3 24, solider4 and
    /// solider5 44, rocketsolider2 47, solider6 57, rocketsolider3 59, solider7 67, solider8 69,
    /// enemyCar1 71, solider9 79, solider10 83, solider11 85.
    /// </summary>
    IEnumerator WaitForIt(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        StartCoroutine(SoilderActive(14f));
    }

    IEnumerator SoilderActive(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider1.SetActive(true);
        StartCoroutine(Soilder2Active(4f));
    }

    IEnumerator Soilder2Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider2.SetActive(true);
        StartCoroutine(RocketSoilder1Active(2f));
    }

    IEnumerator RocketSoilder1Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        rocketsolider1.SetActive(true);
        // A 0 s wait still suspends the coroutine, so solider3 is activated on a later frame than
        // rocketsolider1, not the same one.
        StartCoroutine(Soilder3Active(0f));
    }

    IEnumerator Soilder3Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider3.SetActive(true);
        StartCoroutine(Soilder4Active(20f));
    }

    IEnumerator Soilder4Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider4.SetActive(true);
        StartCoroutine(Soilder5Active(0f));
    }

    IEnumerator Soilder5Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider5.SetActive(true);
        StartCoroutine(RocketSoilder2Active(3f));
    }

    IEnumerator RocketSoilder2Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        rocketsolider2.SetActive(true);
        StartCoroutine(Soilder6Active(10f));
    }

    IEnumerator Soilder6Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider6.SetActive(true);
        StartCoroutine(RocketSoilder3Active(2f));
    }

    IEnumerator RocketSoilder3Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        rocketsolider3.SetActive(true);
        StartCoroutine(Soilder7Active(8f));
    }

    IEnumerator Soilder7Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider7.SetActive(true);
        StartCoroutine(Soilder8Active(2f));
    }

    IEnumerator Soilder8Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider8.SetActive(true);
        StartCoroutine(EnemyCar1(2f));
    }

    IEnumerator EnemyCar1(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        enemyCar1.SetActive(true);
        StartCoroutine(Soilder9Active(8f));
    }

    IEnumerator Soilder9Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider9.SetActive(true);
        StartCoroutine(Soilder10Active(4f));
    }

    IEnumerator Soilder10Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider10.SetActive(true);
        StartCoroutine(Soilder11Active(2f));
    }

    IEnumerator Soilder11Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider11.SetActive(true);
    }

    /// <summary>
    /// Like every wait here, this uses scaled time, so a change to Time.timeScale stretches it too.
    /// </summary>
    IEnumerator MissionCompleteScreenActive(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        MissionCompleteScreen.SetActive(true);
    }
}
