/*
 * Runs a level's opening countdown and a timed sequence of enemy arrivals that ends with a tank
 * and two more soldiers. Start plays a clip, resets the static KillCount.kill and starts three
 * coroutines. One is a chain in which each step enables one enemy object and then schedules the
 * next step after its own delay; the other two are independent timers for moving cars. Update
 * counts the private time field down to show a three-second countdown. Each frame it also watches
 * solider1 and solider10 to switch sound objects on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level8 : MonoBehaviour {
    public GameObject MissionCompleteScreen;
    public AudioClip CountDownTimerGo;
    public GameObject countDownTimer1;
    public GameObject countDownTimer2;
    public GameObject countDownTimer3;

    public GameObject solider1;
    public GameObject solider2;
    public GameObject solider3;
    public GameObject solider4;
    public GameObject solider5;
    public GameObject solider6;
    public GameObject solider7;
    public GameObject solider8;
    public GameObject solider9;
    public GameObject solider10;
    public GameObject solider11;
    public GameObject solider12;
    public GameObject solider13;
    public GameObject solider14;
    public GameObject solider15;
    public GameObject solider16;
    public GameObject solider17;
    public GameObject solider18;

    public GameObject rocketsolider1;
    public GameObject rocketsolider2;
    public GameObject rocketsolider3;
    public GameObject rocketsolider4;

    public GameObject enemyCar1;
    public GameObject enemyCar2;

    public GameObject enemyMovingCar1;
    public GameObject enemyMovingCar2;

    public GameObject enemyTank1;

    public GameObject backupSoundEffect;
    public GameObject enemyTropsCommingSoundEffect;

    /// <summary>
    /// Seconds remaining on the opening countdown. Update stops decrementing it once it reaches
    /// zero, so it ends slightly below zero and stays there.
    /// </summary>
    float time = 3.0f;
    /// <summary>
    /// Stays true once the backup sound has been triggered, so the trigger fires only once although
    /// solider10 remains active for the rest of the level.
    /// </summary>
    bool backUpSoundCalled;

    // Use this for initialization
    void Start() {
        AudioSource.PlayClipAtPoint(CountDownTimerGo, transform.position);
        // KillCount.kill is static and outlives scene loads, so it is zeroed here at the start of
        // each run.
        KillCount.kill = 0;
        // The first chain step fires at 4 s and schedules solider1 14 s later, at about 18 s,
        // after the 3 s countdown. Every later arrival adds its delay onto this.
        StartCoroutine(WaitForIt(4.0f));
        // These car timers do not depend on the chain: car 2 appears at about 83 s, car 1 at about
        // 84 s.
        StartCoroutine(EnemyMovingCar1(84.0f));
        StartCoroutine(EnemyMovingCar2(83.0f));
    }

    // Update is called once per frame
    void Update() {

        // The guard stops time at its first value at or below zero, at most one frame's deltaTime
        // under it.
        if (time > 0.0f) {
            time -= Time.deltaTime;
        }

        // The branches are cumulative: each one whose threshold time has passed runs, and the
        // later ones win within the frame. At time 1.5 timer3 is turned off and timer2 on, and
        // timer1 is untouched. Once time is at or below zero all four run each frame and every
        // timer is left hidden.
        if (time <= 3.0f) {
            countDownTimer3.SetActive(true);
        }

        if (time <= 2.0f) {
            countDownTimer3.SetActive(false);
            countDownTimer2.SetActive(true);
        }

        if (time <= 1.0f) {
            countDownTimer2.SetActive(false);
            countDownTimer1.SetActive(true);
        }

        if (time <= 0.0f) {
            countDownTimer1.SetActive(false);
        }

        // These checks run every frame after the countdown code, for as long as the component is
        // enabled.
        EnemyTropsCommingSoundEffect();
        CallBackUpSoundEffect();

    }

    void EnemyTropsCommingSoundEffect() {
        // From about 18 s this sets the sound object active on every frame; no code in this class
        // deactivates it.
        if (solider1.activeInHierarchy) {
            enemyTropsCommingSoundEffect.SetActive(true);
        }
    }

    /// <summary>
    /// The first frame solider10 is active, at about 82 s, this enables the sound and starts the one
    /// 9 s timer that disables it for good.
    /// </summary>
    void CallBackUpSoundEffect() {
        if (solider10.activeInHierarchy && !backUpSoundCalled) {
            backUpSoundCalled = true;
            backupSoundEffect.SetActive(true);
            // Started at about 82 s, this timer switches the sound off near 91 s.
            StartCoroutine(WaitCallBackUpSoundEffect(9f));
        }
    }

    IEnumerator WaitCallBackUpSoundEffect(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        backupSoundEffect.SetActive(false);
    }

    /// <summary>
    /// Both WaitForSeconds and Time.deltaTime use scaled time, so Time.timeScale changes affect the
    /// chain and the countdown alike.
    /// </summary>
    IEnumerator WaitForIt(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        // Each step runs on this component. If its GameObject is deactivated, the waiting step
        // stops and nothing after it is enabled.
        StartCoroutine(SoilderActive(14.0f));
    }
    IEnumerator SoilderActive(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider1.SetActive(true);
        StartCoroutine(Soilder2Active(4.0f));
    }
    IEnumerator Soilder2Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider2.SetActive(true);
        StartCoroutine(RocketSoilder1Active(2.0f));
    }
    /// <summary>
    /// Rocket soldier 1 appears at about 24 s. The next wait is 0 s but still yields, so solider3
    /// arrives no earlier than the next frame.
    /// </summary>
    IEnumerator RocketSoilder1Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        rocketsolider1.SetActive(true);
        StartCoroutine(Soilder3Active(0.0f));
    }
    IEnumerator Soilder3Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider3.SetActive(true);
        StartCoroutine(Soilder4Active(20.0f));
    }
    /// <summary>
    /// After the 20 s gap, solider4 and solider5 appear at about 44 s.
    /// </summary>
    IEnumerator Soilder4Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider4.SetActive(true);
        StartCoroutine(Soilder5Active(0.0f));
    }
    IEnumerator Soilder5Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider5.SetActive(true);
        StartCoroutine(RocketSoilder2Active(3f));
    }
    IEnumerator RocketSoilder2Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        rocketsolider2.SetActive(true);
        StartCoroutine(Soilder6Active(10.0f));
    }
    IEnumerator Soilder6Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider6.SetActive(true);
        StartCoroutine(RocketSoilder3Active(2.0f));
    }
    IEnumerator RocketSoilder3Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        rocketsolider3.SetActive(true);
        StartCoroutine(Soilder7Active(8.0f));
    }
    IEnumerator Soilder7Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider7.SetActive(true);
        StartCoroutine(Soilder8Active(2.0f));
    }
    IEnumerator Soilder8Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider8.SetActive(true);
        StartCoroutine(EnemyCar1(2.0f));
    }
    /// <summary>
    /// enemyCar1 appears at about 71 s, followed by solider9 at about 79 s and enemyCar2 at about
    /// 80 s.
    /// </summary>
    IEnumerator EnemyCar1(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        enemyCar1.SetActive(true);
        StartCoroutine(Soilder9Active(8.0f));
    }
    IEnumerator Soilder9Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider9.SetActive(true);
        StartCoroutine(EnemyCar2(1f));
    }
    IEnumerator EnemyCar2(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        enemyCar2.SetActive(true);
        StartCoroutine(Soilder10Active(2f));
    }
    /// <summary>
    /// The backup sound keys off this activation. Moving this step changes when that sound plays.
    /// </summary>
    IEnumerator Soilder10Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider10.SetActive(true);
        StartCoroutine(Soilder11Active(2f));
    }
    IEnumerator Soilder11Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider11.SetActive(true);
        StartCoroutine(Soilder12Active(2f));
    }
    IEnumerator Soilder12Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider12.SetActive(true);
        StartCoroutine(Soilder13Active(4f));
    }
    IEnumerator Soilder13Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider13.SetActive(true);
        StartCoroutine(Soilder14Active(5f));
    }
    IEnumerator Soilder14Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider14.SetActive(true);
        StartCoroutine(Soilder15Active(3.0f));
    }
    IEnumerator Soilder15Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider15.SetActive(true);
        StartCoroutine(Soilder16Active(4f));
    }
    /// <summary>
    /// solider16 appears at about 102 s. Unlike a chain that stops at solider16, this one continues
    /// to the tank.
    /// </summary>
    IEnumerator Soilder16Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider16.SetActive(true);
        StartCoroutine(EnemyTank1(1f));
    }
    /// <summary>
    /// The tank appears at about 103 s. It is followed 10 s later by solider17 at about 113 s.
    /// </summary>
    IEnumerator EnemyTank1(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        enemyTank1.SetActive(true);
        StartCoroutine(Soilder17Active(10f));
    }
    IEnumerator Soilder17Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider17.SetActive(true);
        StartCoroutine(Soilder18Active(1f));
    }
    /// <summary>
    /// Last step, at about 114 s: solider18 appears and nothing further is scheduled.
    /// </summary>
    IEnumerator Soilder18Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider18.SetActive(true);
    }
    IEnumerator EnemyMovingCar1(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        enemyMovingCar1.SetActive(true);
    }
    IEnumerator EnemyMovingCar2(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        enemyMovingCar2.SetActive(true);
    }
    IEnumerator MissionCompleteScreenActive(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        MissionCompleteScreen.SetActive(true);
    }
}
