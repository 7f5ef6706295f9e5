/*
 * Drives a level's three-second opening countdown and a fixed timetable of enemy arrivals. Start
 * plays a clip, resets the static KillCount.kill and starts four coroutines. One is a chain in
 * which every step enables a single enemy object and then schedules the next step with its own
 * delay. The other three are separate one-shot timers for moving cars. Update counts the private
 * time field down for the countdown display. Each frame it also checks solider1 and solider10 to
 * switch sound objects on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level7 : MonoBehaviour {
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
    public GameObject enemyMovingCar3;

    public GameObject backupSoundEffect;
    public GameObject enemyTropsCommingSoundEffect;

    /// <summary>
    /// Seconds left on the opening countdown. Update stops lowering it once it reaches zero, so it
    /// ends slightly negative and stays there.
    /// </summary>
    float time = 3.0f;
    /// <summary>
    /// Once set, this stays true for the rest of the level, so later frames with solider10 still
    /// active neither re-enable the sound nor start a second off-timer.
    /// </summary>
    bool backUpSoundCalled;

    // Use this for initialization
    void Start() {
        AudioSource.PlayClipAtPoint(CountDownTimerGo, transform.position);
        // The static counter would otherwise keep the value left by the previous scene.
        KillCount.kill = 0;
        // 4 s here plus 14 s in WaitForIt put the first soldier at about 18 s, after the countdown
        // has finished; all later chain times build on this.
        StartCoroutine(WaitForIt(4.0f));
        // These three car timers are independent of the chain. Car 2 comes at about 83 s, car 1 at
        // about 84 s and car 3 at about 99 s, whatever the chain delays are.
        StartCoroutine(EnemyMovingCar1(84.0f));
        StartCoroutine(EnemyMovingCar2(83.0f));
        StartCoroutine(EnemyMovingCar3(99.0f));
    }

    // Update is called once per frame
    void Update() {

        if (time > 0.0f) {
            time -= Time.deltaTime;
        }

        // Every branch whose threshold time has reached runs, in order, and later ones override
        // earlier ones. At time 2.4 only timer3 is on; at 0.5 timer3 and timer2 are turned off and
        // timer1 is on. From zero down all four run each frame and all timers end hidden.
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

        // Both checks run every frame after the countdown code, for as long as this component is
        // enabled.
        EnemyTropsCommingSoundEffect();
        CallBackUpSoundEffect();

    }

    void EnemyTropsCommingSoundEffect() {
        // solider1 is enabled at about 18 s. From then on this sets the sound object active every
        // frame and never clears it.
        if (solider1.activeInHierarchy) {
            enemyTropsCommingSoundEffect.SetActive(true);
        }
    }

    /// <summary>
    /// The first frame solider10 is active, at about 82 s, the sound is enabled and the one 9 s
    /// timer starts that disables it for good.
    /// </summary>
    void CallBackUpSoundEffect() {
        if (solider10.activeInHierarchy && !backUpSoundCalled) {
            backUpSoundCalled = true;
            backupSoundEffect.SetActive(true);
            // With solider10 arriving at about 82 s, the sound switches off near 91 s.
            StartCoroutine(WaitCallBackUpSoundEffect(9f));
        }
    }

    IEnumerator WaitCallBackUpSoundEffect(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        backupSoundEffect.SetActive(false);
    }

    /// <summary>
    /// The chain and the countdown both use scaled time, so changing Time.timeScale stretches or
    /// freezes them together.
    /// </summary>
    IEnumerator WaitForIt(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        // Every step is started on this component. Deactivating the GameObject stops whichever
        // step is waiting, and no later step runs.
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
    /// Rocket soldier 1 appears at about 24 s. Its 0 s handoff still yields, so solider3 arrives no
    /// earlier than the following frame.
    /// </summary>
    IEnumerator RocketSoilder1Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        rocketsolider1.SetActive(true);
        StartCoroutine(Soilder3Active(0.0f));
    }
    IEnumerator Soilder3Active(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        solider3.SetActive(true);
        // The 20 s wait is the longest gap in the chain; solider4 and solider5 follow at about 44
        // s.
        StartCoroutine(Soilder4Active(20.0f));
    }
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
    /// enemyCar1 appears at about 71 s, then solider9 at about 79 s and enemyCar2 at about 80 s.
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
    /// CallBackUpSoundEffect polls this object. Changing this step's timing moves the backup sound
    /// with it.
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
    /// The chain ends here at about 102 s. Car 3's timer at 99 s has already fired by then.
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
    IEnumerator EnemyMovingCar3(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        enemyMovingCar3.SetActive(true);
    }
    IEnumerator MissionCompleteScreenActive(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        MissionCompleteScreen.SetActive(true);
    }
}
