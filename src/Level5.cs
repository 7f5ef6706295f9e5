/*
 * Runs the largest shown enemy wave, with sixteen soldiers and two cars activated by one chain of
 * coroutines. A separately timed moving car runs alongside it. Start resets the shared kill
 * counter, plays the go clip and starts both coroutines in the same call, so both delays count
 * from the same moment. In the chain, each coroutine waits, activates one object and starts the
 * next. Update runs the 3-2-1 countdown from time and checks every frame whether solider1 or
 * solider10 is active, to turn on the troop cue or the one-off backup cue, which is hidden 9 s
 * later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level5 : MonoBehaviour
{
    public GameObject MissionCompleteScreen;

    public AudioClip CountDownTimerGo;

    public GameObject countDownTimer1, countDownTimer2, countDownTimer3;

    /// <summary>
    /// Soldiers 12 to 16 come after the point where the chain in Level3 ends. Each one must start
    /// inactive so that the chain controls when it appears.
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
            solider12,
            solider13,
            solider14,
            solider15,
            solider16;
    public GameObject rocketsolider1,
            rocketsolider2,
            rocketsolider3,
            rocketsolider4;
    /// <summary>
    /// enemyMovingCar1 is not part of the spawn chain. It has its own timer, started in Start.
    /// </summary>
    public GameObject enemyCar1,
            enemyCar2,
            enemyMovingCar1,
            backupSoundEffect,
            enemyTropsCommingSoundEffect;

    /// <summary>
    /// Countdown seconds for the 3-2-1 display. It goes slightly below zero and then stops
    /// changing.
    /// </summary>
    float time = 3f;
    /// <summary>
    /// Latch so that the backup cue and its 9 s hide coroutine start only on the first frame
    /// solider10 is active.
    /// </summary>
    bool backUpSoundCalled;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        AudioSource.PlayClipAtPoint(CountDownTimerGo, transform.position);

        // The counter is static, so without this reset a count from an earlier level would carry
        // into this one.
        KillCount.kill = 0;

        StartCoroutine(WaitForIt(4f));

        // Runs alongside the spawn chain, not after it. At 99 s it falls between solider15 at 98 s
        // and solider16 at 102 s, so changing chain delays does not move it.
        StartCoroutine(EnemyMovingCar1(99f));
    }

    // Update is called once per frame
    void Update()
    {
        if (time > 0)
        {
            time -= 1f * Time.deltaTime;
        }
        // Every block whose threshold has been passed runs, in order, and the later ones cancel
        // the earlier ones. At time 0.5, only digit 1 is left visible at the end of the frame.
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
    /// Keyed on solider1, at about 18 s. It only ever activates the troop cue, so the cue stays on
    /// afterwards.
    /// </summary>
    void EnemyTropsCommingSoundEffect()
    {
        if (solider1.activeInHierarchy)
        {
            enemyTropsCommingSoundEffect.SetActive(true);
        }
    }

    /// <summary>
    /// Keyed on solider10, so it starts at about 82 s. The first frame solider10 is active starts the
    /// one 9 s hide coroutine.
    /// </summary>
    void CallBackUpSoundEffect()
    {
        if (solider10.activeInHierarchy && !backUpSoundCalled)
        {
            backUpSoundCalled = true;
            backupSoundEffect.SetActive(true);
            StartCoroutine(WaitCallBackUpSoundEffect(9f));
        }
    }

    /// <summary>
    /// Started at about 82 s with 9 s, so the backup cue is hidden at about 91 s, after solider13
    /// appears at 90 s.
    /// </summary>
    IEnumerator WaitCallBackUpSoundEffect(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        backupSoundEffect.SetActive(false);
    }

    /// <summary>
    /// Timeline from Start: solider1 18 s, solider2 22, rocketsolider1 and solider3 24, solider4
    /// and solider5 44, rocketsolider2 47, solider6 57, rocketsolider3 59, solider7 67, solider8
    /// 69, enemyCar1 71, solider9 79, enemyCar2 80, solider10 82, solider11 84, solider12 86,
    /// solider13 90, solider14 95, solider15 98, solider16 102.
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
        // A 0 s wait still suspends the coroutine for at least a frame before solider3 is
        // activated.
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
        // This delay is 2 s, against 4 s in Level3, so solider10, and with it the backup cue,
        // arrives at about 82 s.
        StartCoroutine(Soilder10Active(2f));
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
        StartCoroutine(Soilder12Active(2f));
    }

    IEnumerator Soilder12Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider12.SetActive(true);
        StartCoroutine(Soilder13Active(4f));
    }

    IEnumerator Soilder13Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider13.SetActive(true);
        StartCoroutine(Soilder14Active(5f));
    }

    IEnumerator Soilder14Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider14.SetActive(true);
        StartCoroutine(Soilder15Active(3f));
    }

    IEnumerator Soilder15Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider15.SetActive(true);
        StartCoroutine(Soilder16Active(4f));
    }

    IEnumerator Soilder16Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // Last link of the chain; it starts no further coroutine.
        solider16.SetActive(true);
    }

    /// <summary>
    /// Waits waitTime seconds, then activates enemyMovingCar1. It is independent of the chain, so
    /// changing chain delays does not move it.
    /// </summary>
    IEnumerator EnemyMovingCar1(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        enemyMovingCar1.SetActive(true);
    }

    /// <summary>
    /// Shows MissionCompleteScreen after waitTime seconds of scaled time.
    /// </summary>
    IEnumerator MissionCompleteScreenActive(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        MissionCompleteScreen.SetActive(true);
    }
}
