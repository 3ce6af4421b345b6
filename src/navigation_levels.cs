/*
 * Drives menu and level-select buttons. Each button bobs up and down for as long as it exists.
 * Clicking one plays a splash sound and jolts its rotation, then half a second later loads the
 * scene named after the button object. On a few scenes, the button tagged "next" first shows an
 * interstitial ad if one has loaded. Start asks the shared ad script to request that interstitial,
 * and Escape returns to the "start" scene.
 */
using UnityEngine;
using System.Collections;

public class navigation_levels : MonoBehaviour {
	
	public AudioClip splash;
	// Use this for initialization
	void Start () {
		try
		{
			// Keeps the screen awake while this scene is active.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			StartCoroutine (button_pop());
			GoogleMobileAdsDemoScript.instance.RequestInterstitial();
		}
		catch(System.Exception)
		{
		}
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("start");
		}
	

	}
	public void lvl()
	{
		Debug.Log("clicked");
		iTween.PunchRotation(gameObject, new Vector3(0,2,0),1f);
		gameObject.AddComponent(typeof(AudioSource));
		AudioSource audio=GetComponent<AudioSource>();
		audio.clip=splash;
		audio.rolloffMode = AudioRolloffMode.Linear;
		audio.Play();
		StartCoroutine(change());

	
	}
	/// <summary>
	/// Loads the scene named after this object at once, with none of the sound, jolt or delay that
	/// lvl adds.
	/// </summary>
	public void start() {
		Application.LoadLevel(gameObject.name);
	}
	public void lvl1() {
		Application.LoadLevel("lvl1");
	}
	public void lvl2() {
		Application.LoadLevel("lvl2");
	}
	public void lvl3() {
		Application.LoadLevel("lvl3");	
	}
	public void lvl4() {
		Application.LoadLevel("lvl4");	
	}
	public void lvl5() {
		Application.LoadLevel("lvl5");	
	}
	public void lvl6() {
		Application.LoadLevel("lvl6");	
	}
	public void lvl7() {
		Application.LoadLevel("lvl7");	
	}
	public void lvl8() {
		Application.LoadLevel("lvl8");	
	}
	public void lvl9() {
		Application.LoadLevel("lvl9");	
	}
	public void lvl10() {
		Application.LoadLevel("lvl10");
	}
	public void lvl11() {
		Application.LoadLevel("lvl11");	
	}
	public void lvl12() {
		Application.LoadLevel("lvl12");
	}
	public void lvl13() {
		Application.LoadLevel("lvl13");	
	}
	public void lvl14() {
		Application.LoadLevel("lvl14");	
	}
	public void lvl15() {
		Application.LoadLevel("lvl15");
		
	}
	
	IEnumerator change()
	{
		yield return new WaitForSeconds(0.5f);
		// Interstitials are considered only on these scenes, and only for the button tagged "next"
		// whose ad has loaded.
		if(Application.loadedLevelName=="lvl3" || Application.loadedLevelName=="lvl6"  || Application.loadedLevelName=="lvl9" || Application.loadedLevelName=="lvl12" ||Application.loadedLevelName=="lvl5" || Application.loadedLevelName=="congo")
		{
		if(gameObject.tag=="next" && GoogleMobileAdsDemoScript.instance.interstitial.IsLoaded())
		{
			GoogleMobileAdsDemoScript.instance.interstitial.Show();	
		}
		}
		// The scene loads whether or not an ad was shown.
		Application.LoadLevel(gameObject.name);
		
	}
	public void lvl16() {
		Application.LoadLevel("lvl16");
		
	}
	public void lvl17() {
		Application.LoadLevel("lvl17");
		
	}
	public void lvl18() {
		Application.LoadLevel("lvl18");
		
	}
	
	
	IEnumerator button_pop()
	{
		// Each cycle waits at least one frame, then restarts itself, so the bob repeats without
		// recursing inside a single frame.
		yield return new WaitForSeconds(0.001f);
		iTween.PunchPosition(gameObject, new Vector3(0,1.5f,0),2.5f);
		StartCoroutine(button_pop());
	}
}
