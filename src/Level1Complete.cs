/*
 * Runs the player side of a race level. Start freezes time behind a start panel and holds the
 * enemy car still until Skip releases both. Touching a trigger tagged FinishLine1 to FinishLine20
 * plays a slowed finish with a camera and fireworks, saves progress, shows the completion panel
 * and freezes time again. OnTriggerEnter is a coroutine: each finish branch spans scaled waits,
 * and the levelComplete flag it sets stops later branches and later contacts. The first finish
 * also starts Wait, which shows an interstitial ad using real-time waits. SoundManager mutes or
 * restores every audio source except MainSound, and LevelLoadManager calls it around scene
 * reloads.
 */
using UnityEngine;
using System.Collections;
using EVP;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class Level1Complete : MonoBehaviour
{
    /// <summary>
    /// Completion panel, switched on at the end of every finish branch.
    /// </summary>
    public GameObject LevelCompleted;
    /// <summary>
    /// Hidden in Start and not used again in this class.
    /// </summary>
    public GameObject LastLevel;
    /// <summary>
    /// Replaced in Start by the Gameover on the RopeBreak-tagged object, so an inspector value does
    /// not survive. Finish branches disable it, and an Enemy contact calls its RopeBreak.
    /// </summary>
    public Gameover GameEnd;

    /// <summary>
    /// Rigidbody of the first active Enemy-tagged object. It is kinematic while the start panel is
    /// up and again after a finish, so physics does not move the car then.
    /// </summary>
    Rigidbody Enemycarrb;

    /// <summary>
    /// Start resets this to false. A finish branch sets it true after its first wait, and
    /// OnTriggerEnter checks it before each tag test. NonSerialized keeps it out of the inspector
    /// and the saved scene data.
    /// </summary>
    [System.NonSerialized]
    public bool levelComplete;
    /// <summary>
    /// Set in Start and cleared by the first finish branch, so the analytics call and the ad
    /// coroutine run at most once per loaded scene.
    /// </summary>
    public bool firstTime;

    /// <summary>
    /// Looked up in Start by child path, so any inspector value is replaced.
    /// </summary>
    public GameObject finishCamera;

    public GameObject Fireworks;
    public GameObject startPnl;

    /// <summary>
    /// Overlay that Wait shows while the interstitial is pending; hidden in Start.
    /// </summary>
    public GameObject AdLoading;

    void Awake()
    {

        // Awake runs before any Start, so the interstitial request is made a whole race before
        // Wait calls ShowInterstitial.
        AdmobAds_Custom.instance.RequestInterstitial(false);

    

    }

    /// <summary>
    /// Every scene object's Awake has run by now, so LevelLoadManager has already activated only
    /// the selected level.
    /// </summary>
    void Start()
    {
        startPnl.SetActive(true);
        // A time scale of 0 stops scaled physics and scaled waits until Skip sets it back to 1.
        // The start panel stays up meanwhile.
        Time.timeScale = 0;
        levelComplete = false;
        // Needs an active Enemy-tagged object that has a Rigidbody; otherwise this line or the
        // next throws.
        Enemycarrb = GameObject.FindGameObjectWithTag("Enemy").GetComponent<Rigidbody>();
        Enemycarrb.isKinematic = true;
        // rb must be set here, because every finish branch makes it kinematic.
        rb = GetComponent<Rigidbody>();
        GameEnd = GameObject.FindGameObjectWithTag("RopeBreak").GetComponent<Gameover>();
        // Uses a fixed path under the first active Level-tagged object: its child 1, then that
        // child's child 0. Within that object, child 1 is the finish camera and child 0 the
        // fireworks. Reordering those children swaps or breaks the lookups. FindGameObjectWithTag
        // skips inactive objects, so only levels left active by LevelLoadManager.Awake can be
        // found.
        finishCamera = GameObject.FindGameObjectWithTag("Level").transform.GetChild(1).GetChild(0).GetChild(1).gameObject;
        Fireworks = GameObject.FindGameObjectWithTag("Level").transform.GetChild(1).GetChild(0).GetChild(0).gameObject;
        // Both stay hidden until a finish branch turns them on.
        Fireworks.SetActive(false);
        finishCamera.SetActive(false);
        LastLevel.SetActive(false);
        firstTime = true;

        AdLoading.SetActive(false);
    }


    /// <summary>
    /// With false, this disables the VehicleAudio on this object and sets every found AudioSource
    /// to volume 0, except sources on objects named exactly MainSound. With true, it re-enables
    /// VehicleAudio and sets those volumes to 1, whatever they were before. FindObjectsOfType
    /// returns only sources on active objects, so sources activated later are left as they are.
    /// This object must carry a VehicleAudio.
    /// </summary>
    public void SoundManager(bool state)
    {
        AudioSource[] audios = FindObjectsOfType<AudioSource>();

        if (state == false)
        {

            gameObject.GetComponent<VehicleAudio>().enabled = false;

            for (int i = 0; i < audios.Length; i++)
            {
                if (audios[i].gameObject.name != "MainSound")
                {
                    audios[i].volume = 0;
                }
            }
        }
        else
        {

            gameObject.GetComponent<VehicleAudio>().enabled = true;

            for (int i = 0; i < audios.Length; i++)
            {
                if (audios[i].gameObject.name != "MainSound")
                {
                    audios[i].volume = 1;
                }
            }
        }

       
    }

    void Update()
    {
        Debug.Log("Timescale" + Time.timeScale);
    }

    public void Skip()
    {
        // Acts only while this object is active in the hierarchy. It undoes the Start freeze: it
        // hides the panel, lets physics move the enemy car, and restores the time scale and the
        // global listener volume.
        if (gameObject.activeInHierarchy == true)
        {
            startPnl.SetActive(false);
            Enemycarrb.isKinematic = false;
            Time.timeScale = 1;
            AudioListener.volume = 1;
        }
    }


    /// <summary>
    /// The player's own Rigidbody; made kinematic in each finish branch.
    /// </summary>
    Rigidbody rb;
   
    /// <summary>
    /// Unity runs this trigger message as a coroutine because it returns IEnumerator. The twenty
    /// FinishLine branches differ only in the level number they save and log. After a branch
    /// completes, the next guard ends the coroutine, so the Enemy test at the bottom is reached
    /// only when no finish branch has run.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
        // Once a finish has set the flag, any later contact, including with the enemy, ends here
        // with no effect.
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine1")
        {
            Debug.Log("colliidddeeeeeeeeddddd");
            GameEnd.enabled = false;
            // At a time scale of 0.3, the 0.5 s wait lasts about 0.5 / 0.3 ≈ 1.67 real seconds and
            // the 2 s wait about 6.67. The slowed finish therefore runs roughly 8.3 real seconds
            // before the panel appears.
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            // The flag is set only after the first wait, so the guards block triggers only from
            // this point on.
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            // Both cars become kinematic, so physics stops moving them during the rest of the
            // finish.
            rb.isKinematic = true;
            // The key and the value both carry the level number: FinishLine1 writes SavedLevel1 =
            // 1, and FinishLine20 writes SavedLevel20 = 20.
            PlayerPrefs.SetInt("SavedLevel1", 1);
            yield return new WaitForSeconds(2f);
            // firstTime stays false after the first finish, so a later finish in the same loaded
            // scene logs no screen and shows no ad.
            if(firstTime == true)
            {
                // The analytics call is skipped when the instance tests false.
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 1 Complete");
                }
                // StartCoroutine runs Wait up to its first yield straight away, so the ad overlay
                // is on before the panel below. Wait counts in real time because the time scale
                // drops to 0 two lines later.
                StartCoroutine(Wait());
                firstTime = false;
            }
          


            LevelCompleted.SetActive(true);
            // Time freezes again behind the panel; LevelLoadManager.NextLevel and RestartLevel
            // both set it back to 1.
            Time.timeScale = 0;
            // Mutes everything but MainSound; LevelLoadManager.Start unmutes it after the scene
            // reloads.
            SoundManager(false);

        }
        // A completed branch has set levelComplete, so this ends the coroutine and no later tag is
        // compared.
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine2")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel2", 2);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 2 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);


        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine3")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel3", 3);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 3 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);

        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine4")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel4", 4);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 4 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);
        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine5")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel5", 5);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 5 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);
        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine6")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel6", 6);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 6 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }


            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);

        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine7")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel7", 7);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 7 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }


            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);

        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine8")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel8", 8);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 8 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }


            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);

        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine9")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);

            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel9", 9);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 9 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);

        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine10")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            // Here the flag is set on the same line the wait resumes on, which keeps the same
            // order as the other branches.
            yield return new WaitForSeconds(0.5f); levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel10", 10);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 10 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);

        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine11")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel11", 11);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 11 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);

        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine12")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;

            PlayerPrefs.SetInt("SavedLevel12", 12);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 12 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);
        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine13")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;

            PlayerPrefs.SetInt("SavedLevel13", 13);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 13 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);
        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine14")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel14", 14);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 14 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);

        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine15")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f); levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel15", 15);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 15 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);

        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine16")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel16", 16);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 16 Complete");
                }
                StartCoroutine(Wait());

                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);
        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine17")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);

            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel17", 17);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 17 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);

        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine18")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;
            PlayerPrefs.SetInt("SavedLevel18", 18);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 18 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);

        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine19")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;

            PlayerPrefs.SetInt("SavedLevel19", 19);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 19 Complete");
                }
                StartCoroutine(Wait());
                firstTime = false;
            }
            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);
        }
        if (levelComplete == true)
            yield break;
        if (col.gameObject.tag == "FinishLine20")
        {
            GameEnd.enabled = false;
            Debug.Log("colliidddeeeeeeeeddddd");
            Time.timeScale = 0.3f;
            finishCamera.SetActive(true);
            Fireworks.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            levelComplete = true;
            Enemycarrb.isKinematic = true;
            rb.isKinematic = true;

            // 20 is the highest value saved; LevelLoadManager.NextLevel wraps from level 20 back
            // to 1.
            PlayerPrefs.SetInt("SavedLevel20", 20);
            yield return new WaitForSeconds(2f);
            if (firstTime == true)
            {
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogScreen("Level 20 Complete");
                }

                StartCoroutine(Wait());
                firstTime = false;
            }

            LevelCompleted.SetActive(true);
            Time.timeScale = 0;
            SoundManager(false);
        }
        // Reached only while levelComplete is false, because every guard above ends the coroutine
        // once it is true. Touching the Enemy-tagged collider before a finish calls RopeBreak on
        // the Gameover found in Start.
        if(col.gameObject.tag == "Enemy")
        {
            GameEnd.RopeBreak();
        }
    }

    /// <summary>
    /// Real-time waits keep counting while the time scale is 0, which it is from the end of each
    /// finish branch. The overlay shows for 2 real seconds before the interstitial is shown, and it
    /// is hidden 2 real seconds later, about 4 seconds in all. The coroutine runs on this
    /// component, so it stops if this object is deactivated or destroyed first.
    /// </summary>
    IEnumerator Wait()
    {
        AdLoading.SetActive(true);
        yield return new WaitForSecondsRealtime(2f);
        AdmobAds_Custom.instance.ShowInterstitial();
        Debug.Log("Ad Showwwwwwwwwwwwwwwwwwwwww");
        yield return new WaitForSecondsRealtime(2f);
        AdLoading.SetActive(false);
    }

}
