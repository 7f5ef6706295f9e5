/*
 * Runs the longest of the shown chains without a parallel spawn, with twelve soldiers and three
 * cars activated one after another. Start resets the shared kill counter, plays the go clip and
 * starts a coroutine chain. Each step waits, activates one object and starts the next, so the
 * whole timetable is the sum of the delays passed along. Update counts time down for the 3-2-1
 * display and checks every frame whether solider1 or solider8 is active, to turn on the troop cue
 * or, once, the backup cue. A second coroutine hides the backup cue 9 s after it is turned on.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level4 : MonoBehaviour
{
    public GameObject MissionCompleteScreen;

    public AudioClip CountDownTimerGo;

    public GameObject countDownTimer1, countDownTimer2, countDownTimer3;

    /// <summary>
    /// solider12 is the extra object compared with Level3. All of these are expected to be inactive
    /// in the scene until the chain reaches them.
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
            solider11,
            solider12;

    public GameObject rocketsolider1, rocketsolider2, rocketsolider3;

    public GameObject enemyCar1,
            enemyCar2,
            enemyCar3,
            backupSoundEffect,
            enemyTropsCommingSoundEffect;

    /// <summary>
    /// Counts down from 3 with deltaTime. Once it reaches zero or below it is no longer changed.
    /// </summary>
    float time = 3f;
    /// <summary>
    /// Set the first time solider8 is seen active, so the backup cue and its 9 s hide coroutine
    /// start only once.
    /// </summary>
    bool backUpSoundCalled;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        AudioSource.PlayClipAtPoint(CountDownTimerGo, transform.position);

        // Because the counter is static, it keeps its value when a new scene loads, so it is
        // cleared before any spawn.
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
        // The checks nest rather than exclude one another. At time 1.5, digit 3 is shown and then
        // hidden, and digit 2 is shown, in the same frame.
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
    /// Keyed on solider1, which appears at about 18 s. The cue is only ever turned on, so it stays
    /// active after that.
    /// </summary>
    void EnemyTropsCommingSoundEffect()
    {
        if (solider1.activeInHierarchy)
        {
            enemyTropsCommingSoundEffect.SetActive(true);
        }
    }

    /// <summary>
    /// Uses solider8, not solider7 as in Level2 and Level3, so the cue starts at about 70 s. Each
    /// first frame solider8 is active starts the one 9 s hide coroutine.
    /// </summary>
    void CallBackUpSoundEffect()
    {
        if (solider8.activeInHierarchy && !backUpSoundCalled)
        {
            backUpSoundCalled = true;
            backupSoundEffect.SetActive(true);
            StartCoroutine(WaitCallBackUpSoundEffect(9f));
        }
    }

    /// <summary>
    /// Turns the backup cue off after waitTime seconds. With 9 s starting at about 70 s, it goes
    /// off at about 79 s.
    /// </summary>
    IEnumerator WaitCallBackUpSoundEffect(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        backupSoundEffect.SetActive(false);
    }

    /// <summary>
    /// The 5 s delay for solider2, against 4 s in the other levels, moves every later spawn 1 s
    /// later: solider1 18 s, solider2 23, rocketsolider1 and solider3 25, solider4 and solider5 45,
    /// rocketsolider2 48, solider6 58, rocketsolider3 60, solider7 68, solider8 70, enemyCar1 72,
    /// solider9 80, enemyCar2 and enemyCar3 81, solider10 85, solider11 87, solider12 89.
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
        StartCoroutine(Soilder2Active(5f));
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
        // Even with a 0 s wait the coroutine yields, so solider3 follows rocketsolider1 a frame
        // later.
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
        StartCoroutine(EnemyCar2(1f));
    }

    IEnumerator EnemyCar2(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        enemyCar2.SetActive(true);
        // The 0 s delay puts enemyCar3 right after enemyCar2, at about 81 s, on a later frame.
        StartCoroutine(EnemyCar3(0f));
    }

    IEnumerator EnemyCar3(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        enemyCar3.SetActive(true);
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
        // Extends the chain to solider12. That coroutine starts nothing further, so the wave ends
        // there.
        StartCoroutine(Soilder12Active(2f));
    }

    IEnumerator Soilder12Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider12.SetActive(true);
    }

    /// <summary>
    /// Shows MissionCompleteScreen after waitTime seconds, measured in scaled time like the other
    /// waits.
    /// </summary>
    IEnumerator MissionCompleteScreenActive(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        MissionCompleteScreen.SetActive(true);
    }
}
