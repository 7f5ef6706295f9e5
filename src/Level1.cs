/*
 * Runs a fixed-time enemy schedule for one level. Start plays a clip, zeroes the shared kill
 * counter and starts a chain of coroutines. Each coroutine in the chain waits, switches on one
 * pre-placed enemy object and then starts the next. Meanwhile Update counts a float timer down
 * from 3 to drive a three-stage countdown display. Each frame it also checks which enemies are
 * active to switch on two sound-effect objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level1 : MonoBehaviour
{
    public GameObject MissionCompleteScreen;
    public AudioClip CountDownTimerGo;
    public GameObject countDownTimer1, countDownTimer2, countDownTimer3;
    public GameObject solider1, solider2, solider3, solider4, solider5, solider6, solider7;
    public GameObject rocketsolider1, rocketsolider2, rocketsolider3;
    public GameObject backupSoundEffect,enemyTropsCommingSoundEffect;
    /// <summary>
    /// Seconds left on the countdown. It starts at 3 and shrinks by scaled frame time until it
    /// reaches 0 or lands slightly below it.
    /// </summary>
    float time = 3;
    bool backUpSoundCalled;
    // Use this for initialization
    void Start()
    {
        AudioSource.PlayClipAtPoint(CountDownTimerGo, transform.position);
        // KillCount.kill is static, so it keeps its value between scenes unless it is zeroed here
        // when the level loads.
        KillCount.kill = 0;
        // The chain's delays add up. solider1 appears at about 4 + 14 = 18 s, solider2 at 22,
        // rocketsolider1 and solider3 at 24, solider4 and solider5 at 44, rocketsolider2 at 47,
        // solider6 at 57, rocketsolider3 at 59 and solider7 at 67.
        StartCoroutine(WaitForIt(4));
    }

    // Update is called once per frame
    void Update()
    {
        if (time > 0)
        {
            time -= Time.deltaTime;

        }
        // Later checks override earlier ones in the same frame. At time 1.5 the 3 is switched on,
        // then off again, and only the 2 stays lit. At 0 or below, all three end the frame
        // switched off.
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
    void EnemyTropsCommingSoundEffect()
    {
        // This is checked every frame. Nothing here turns the cue off again, even if solider1 is
        // later deactivated.
        if (solider1.activeInHierarchy)
        {
            enemyTropsCommingSoundEffect.SetActive(true);
        }
    }
    void CallBackUpSoundEffect()
    {
        // Tied to solider4, which appears about 44 seconds in. The cue comes on once, and one
        // 9-second coroutine hides it.
        if (solider4.activeInHierarchy && !backUpSoundCalled)
        {
            backUpSoundCalled = true;
            backupSoundEffect.SetActive(true);
            StartCoroutine(WaitCallBackUpSoundEffect(9));
        }
    }
    IEnumerator WaitCallBackUpSoundEffect(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        backupSoundEffect.SetActive(false);
    }


    IEnumerator WaitForIt(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // Each link starts the next one, so lengthening any delay pushes back every spawn after it
        // by the same amount.
        StartCoroutine(SoilderActive(14));
    }
    IEnumerator SoilderActive(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider1.SetActive(true);
        StartCoroutine(Soilder2Active(4));
    }
    IEnumerator Soilder2Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider2.SetActive(true);
        StartCoroutine(RocketSoilder1Active(2));
    }
    IEnumerator RocketSoilder1Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        rocketsolider1.SetActive(true);
        StartCoroutine(Soilder3Active(0));

    }
    IEnumerator Soilder3Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider3.SetActive(true);
        StartCoroutine(Soilder4Active(20));
    }
    IEnumerator Soilder4Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider4.SetActive(true);
        StartCoroutine(Soilder5Active(0));
    }
    IEnumerator Soilder5Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider5.SetActive(true);
        StartCoroutine(RocketSoilder2Active(3));
    }
    IEnumerator RocketSoilder2Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        rocketsolider2.SetActive(true);
        StartCoroutine(Soilder6Active(10));
    }
    IEnumerator Soilder6Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider6.SetActive(true);
        StartCoroutine(RocketSoilder3Active(2));
    }
    IEnumerator RocketSoilder3Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        rocketsolider3.SetActive(true);
        StartCoroutine(Soilder7Active(8));
    }
    IEnumerator Soilder7Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider7.SetActive(true);
    }
    IEnumerator MissionCompleteScreenActive(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        MissionCompleteScreen.SetActive(true);
    }



}
