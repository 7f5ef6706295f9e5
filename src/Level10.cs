/*
 * Runs the timed enemy schedule for a longer level. A single chain of coroutines switches on
 * twenty-five pre-placed soldiers, rocket soldiers, cars and a tank in a fixed order. Each link
 * waits its delay, activates one object and starts the next link. Three moving-car coroutines run
 * beside the chain and count from Start, not from any spawn. Update drives a three-stage countdown
 * display from a float timer and switches on two sound-effect objects based on which enemies are
 * active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level10 : MonoBehaviour
{
    public GameObject MissionCompleteScreen;
    public AudioClip CountDownTimerGo;
    public GameObject countDownTimer1, countDownTimer2, countDownTimer3;
    public GameObject solider1, solider2, solider3, solider4, solider5, solider6, solider7, solider8, solider9, solider10,
        solider11, solider12, solider13, solider14, solider15, solider16, solider17, solider18;
    public GameObject rocketsolider1, rocketsolider2, rocketsolider3, rocketsolider4;
    public GameObject enemyCar1, enemyCar2;
    public GameObject enemyMovingCar1, enemyMovingCar2, enemyMovingCar3;
    public GameObject enemyTank1;
    public GameObject backupSoundEffect,enemyTropsCommingSoundEffect;
    /// <summary>
    /// Countdown seconds, counted down by scaled frame time until the value is at or just below 0.
    /// </summary>
    float time = 3;
    bool backUpSoundCalled;
    // Use this for initialization
    void Start()
    {
        AudioSource.PlayClipAtPoint(CountDownTimerGo, transform.position);
        // The static kill tally would otherwise carry over from whatever scene ran before.
        KillCount.kill = 0;
        // The spawn chain starts after 4 s. Every spawn time after that is the running total of
        // each link's delay. WaitForSeconds uses scaled time, so a time scale of 0 freezes the
        // schedule.
        StartCoroutine(WaitForIt(4));

        // These three do not depend on the chain. enemyMovingCar2 appears at about 83 s,
        // enemyMovingCar1 at 84 s and enemyMovingCar3 at 99 s, all counted from Start. Changing a
        // chain delay does not move them.
        StartCoroutine(EnemyMovingCar1(84));
        StartCoroutine(EnemyMovingCar2(83));
        StartCoroutine(EnemyMovingCar3(99));
    }

    // Update is called once per frame
    void Update()
    {
        if (time > 0)
        {
            time -= Time.deltaTime;

        }
        if (time <= 3)
        {
            countDownTimer3.SetActive(true);

        }
        // Checks run in this order each frame, so the last true one decides the display. At time
        // 0.5 both 3 and 2 are turned off and only 1 shows.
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
        // While solider1 is active, the cue is switched on again every frame. Nothing here ever
        // switches it off.
        if (solider1.activeInHierarchy)
        {
            enemyTropsCommingSoundEffect.SetActive(true);
        }
    }
    void CallBackUpSoundEffect()
    {
        // The backup sound waits for solider10, about 83 seconds in. It comes on once, and one
        // 9-second coroutine hides it.
        if (solider10.activeInHierarchy && !backUpSoundCalled)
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
        // Running totals so far: solider1 at 18 s, solider2 at 23, rocketsolider1 and solider3 at
        // 25, solider4 and solider5 at 45, rocketsolider2 at 48, solider6 at 58 and rocketsolider3
        // at 60.
        StartCoroutine(SoilderActive(14));
    }
    IEnumerator SoilderActive(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider1.SetActive(true);
        StartCoroutine(Soilder2Active(5));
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
        // A zero wait still yields once, so solider3 follows rocketsolider1 on a later frame
        // rather than in the same call.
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
        // solider7 appears at about 68 s and solider8 at 70 s. These are the last foot soldiers
        // before the first car.
        solider7.SetActive(true);
        StartCoroutine(Soilder8Active(2));
    }
    IEnumerator Soilder8Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider8.SetActive(true);
        StartCoroutine(EnemyCar1(2));
    }
    IEnumerator EnemyCar1(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // The vehicles join at this point. enemyCar1 appears at about 72 s, solider9 at 80 s,
        // enemyCar2 at 81 s, and then solider10 at 83 s, which also triggers the backup cue.
        enemyCar1.SetActive(true);
        StartCoroutine(Soilder9Active(8));
    }
    IEnumerator Soilder9Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider9.SetActive(true);
        StartCoroutine(EnemyCar2(1));
    }
    IEnumerator EnemyCar2(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        enemyCar2.SetActive(true);
        StartCoroutine(Soilder10Active(2));
    }
    IEnumerator Soilder10Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider10.SetActive(true);
        StartCoroutine(Soilder11Active(2));
    }
    IEnumerator Soilder11Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // solider11 arrives at about 85 s, solider12 at 87, solider13 at 91, solider14 at 96,
        // solider15 at 99 and solider16 at 103.
        solider11.SetActive(true);
        StartCoroutine(Soilder12Active(2));
    }
    IEnumerator Soilder12Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider12.SetActive(true);
        StartCoroutine(Soilder13Active(4));
    }
    IEnumerator Soilder13Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider13.SetActive(true);
        StartCoroutine(Soilder14Active(5));
    }
    IEnumerator Soilder14Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider14.SetActive(true);
        StartCoroutine(Soilder15Active(3));
    }
    IEnumerator Soilder15Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider15.SetActive(true);
        StartCoroutine(Soilder16Active(4));
    }
    IEnumerator Soilder16Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider16.SetActive(true);
        StartCoroutine(EnemyTank1(1));
    }
    IEnumerator EnemyTank1(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // The tank appears at about 104 s, one second after solider16. solider17 follows at 114 s.
        enemyTank1.SetActive(true);
        StartCoroutine(Soilder17Active(10));
    }
    IEnumerator Soilder17Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        solider17.SetActive(true);
        StartCoroutine(Soilder18Active(1));
    }
    IEnumerator Soilder18Active(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // This is the last link, at about 115 s. It starts nothing further, so the chain stops
        // here.
        solider18.SetActive(true);
    }

    IEnumerator EnemyMovingCar1(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // Each moving-car coroutine is a single wait followed by an activation, with nothing
        // started afterwards.
        enemyMovingCar1.SetActive(true);
    }
    IEnumerator EnemyMovingCar2(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        enemyMovingCar2.SetActive(true);
    }
    IEnumerator EnemyMovingCar3(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        enemyMovingCar3.SetActive(true);
    }

    IEnumerator MissionCompleteScreenActive(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        MissionCompleteScreen.SetActive(true);
    }



}
