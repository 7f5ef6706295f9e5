/*
 * Runs one level's opening countdown and its timed enemy arrivals. Start plays a clip, zeroes the
 * static KillCount.kill and starts three coroutines: a chain in which each step enables one enemy
 * object and then starts the next step with its own delay, plus two independent timers for the
 * moving cars. Update counts the private time field down to drive a three-second on-screen
 * countdown. Each frame it also checks which soldiers are already active and switches sound
 * objects on. Because every step launches its successor, each arrival time is the running sum of
 * all earlier delays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level6 : MonoBehaviour {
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

    public GameObject rocketsolider1;
    public GameObject rocketsolider2;
    public GameObject rocketsolider3;
    public GameObject rocketsolider4;

    public GameObject enemyCar1;
    public GameObject enemyCar2;

    public GameObject enemyMovingCar1;
    public GameObject enemyMovingCar2;

    public GameObject backupSoundEffect;
    public GameObject enemyTropsCommingSoundEffect;

    /// <summary>
    /// Countdown seconds left. Update lowers it until it is at or just below zero and then leaves
    /// it there.
    /// </summary>
    float time = 3.0f;
    /// <summary>
    /// Makes sure the backup sound is switched on, and its off-timer started, only once, even
    /// though solider10 stays active for many frames.
    /// </summary>
    bool backUpSoundCalled;

    // Use this for initialization
    void Start() {
        AudioSource.PlayClipAtPoint(CountDownTimerGo, transform.position);
        // KillCount.kill is static, so it keeps its value across scene loads; zeroing it here
        // starts each run of the level from nothing.
        KillCount.kill = 0;
        // 4 s here plus 14 s in WaitForIt put solider1 at about 18 s after Start, after the 3 s
        // countdown has ended; every later arrival adds onto this.
        StartCoroutine(WaitForIt(4.0f));
        // These timers run apart from the chain, so changing chain delays does not move the cars:
        // car 2 comes at about 83 s, car 1 at about 84 s.
        StartCoroutine(EnemyMovingCar1(84.0f));
        StartCoroutine(EnemyMovingCar2(83.0f));
    }

    // Update is called once per frame
    void Update() {

        // Decrementing stops at zero, so time ends at most one frame's deltaTime below zero and
        // stays there.
        if (time > 0.0f) {
            time -= Time.deltaTime;
        }

        // The checks are not exclusive: at a lower time every earlier branch also runs, and later
        // ones override it in the same frame. At time 1.5 the first two run, leaving only timer2
        // shown. At zero or below all four run every frame, and every timer ends hidden.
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

        EnemyTropsCommingSoundEffect();
        CallBackUpSoundEffect();

    }

    /// <summary>
    /// From about 18 s, when solider1 appears, this turns the sound object on every frame; nothing
    /// in this class turns it off.
    /// </summary>
    void EnemyTropsCommingSoundEffect() {
        if (solider1.activeInHierarchy) {
            enemyTropsCommingSoundEffect.SetActive(true);
        }
    }

    /// <summary>
    /// The first frame solider10 is active, this switches the sound object on and starts the one
    /// 9 s timer that switches it off for good.
    /// </summary>
    void CallBackUpSoundEffect() {
        if (solider10.activeInHierarchy && !backUpSoundCalled) {
            backUpSoundCalled = true;
            backupSoundEffect.SetActive(true);
            // solider10 arrives at about 82 s, so the sound goes off near 91 s.
            StartCoroutine(WaitCallBackUpSoundEffect(9f));
        }
    }

    IEnumerator WaitCallBackUpSoundEffect(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        backupSoundEffect.SetActive(false);
    }

    /// <summary>
    /// WaitForSeconds here and Time.deltaTime in Update are both scaled by Time.timeScale, so a
    /// zero time scale freezes the countdown and the chain together.
    /// </summary>
    IEnumerator WaitForIt(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        // Each step is started by this component. Deactivating its GameObject stops the running
        // step, and every later arrival with it.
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
    /// Rocket soldier 1 appears at about 24 s. A zero-second WaitForSeconds still suspends the
    /// coroutine, so solider3 comes no earlier than the next frame.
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
    /// After the 20 s gap, the longest in the chain, solider4 and then solider5 appear at about 44
    /// s.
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
    /// enemyCar1 appears at about 71 s. The chain then brings solider9 at about 79 s and enemyCar2
    /// at about 80 s.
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
    /// CallBackUpSoundEffect watches for this object. Moving this step moves the backup sound;
    /// removing it means the sound is never played.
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
    /// Last step of the chain: solider16 appears at about 102 s and starts nothing further.
    /// </summary>
    IEnumerator Soilder16Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider16.SetActive(true);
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
