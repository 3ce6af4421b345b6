/*
 * Runs the main menu. On start it finds the play, more and review buttons and every object tagged
 * btns, then starts a coroutine that keeps replaying punch animations on them. It creates the ad
 * prefab only when no Plugin-tagged object is present. Public methods either play a sound and load
 * the levels scene, or open external store pages. Holding Escape quits.
 */
using UnityEngine;
using System.Collections;

public class Navigation_mainmenu : MonoBehaviour 
{
    GameObject moreButton;
    GameObject reviewButton;
    GameObject play;
    GameObject[] btns;
    public GameObject admobPrefab;
    public AudioClip splash;
    void Start()
    {
        // Keeps the screen from dimming while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        play = GameObject.Find("play");
        moreButton = GameObject.Find("more");
        reviewButton = GameObject.Find("review");
        // Prepares iTween on the more button before the coroutine's first punch.
        iTween.Init(moreButton);
        GameObject plugin = GameObject.FindGameObjectWithTag("Plugin");
        btns = GameObject.FindGameObjectsWithTag("btns");
        StartCoroutine(button_pop());
        // Skips creating the prefab when a Plugin-tagged object already exists, so entering this
        // scene again does not add another copy.
        if (plugin == null)
        {
            Instantiate(admobPrefab);
        }
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }


    public void levels()
    {
        // Adds an AudioSource when this is called; GetComponent then returns the first AudioSource
        // on this object.
        gameObject.AddComponent<AudioSource>();
        AudioSource audio = GetComponent<AudioSource>();
        audio.clip = splash;
        audio.rolloffMode = AudioRolloffMode.Linear;
        audio.Play();
        Application.LoadLevel("levels");
    }

    public void more()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=PellaTor&hl=en");
    }

    public void rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.pellator.sweet.baby.house.puzzle&hl=en");
    }
    
    public void jolly()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.garvetec.kidsfarm&hl=en");
    }

    public void hand()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.garvetec.kiddoctor.babyboy&hl=en");
    }

    public void abc()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.garvetec.kids.abc&hl=en");
    }
    /// <summary>
    /// Waits about a millisecond, starts two-second punches on every button, then starts itself
    /// again, so the animation loops while this object is active.
    /// </summary>
    IEnumerator button_pop()
    {
     
        yield return new WaitForSeconds(.001f);
        // Play grows by 0.2 on x and y, while more and review shake 0.8 units sideways.
        iTween.PunchScale(play, new Vector3(0.2f, 0.2f, 0), 2);
        iTween.PunchPosition(moreButton, new Vector3(0.8f, 0, 0), 2);
        iTween.PunchPosition(reviewButton, new Vector3(0.8f, 0, 0), 2);
        foreach (GameObject btn in btns)
        {
            iTween.PunchScale(btn, new Vector3(0.2f, 0.2f, 0), 2);
        }
        StartCoroutine(button_pop());
    }
}
