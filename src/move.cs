/*
 * Runs a drag-to-match puzzle. Pieces tagged Cartton are shrunk at start, follow the pointer
 * through raycasts while held, and count as placed when within 0.3 units of their matching target;
 * a placed piece is destroyed and cnt goes up. When cnt reaches 3, the panel hides, balloons start
 * spawning, and a delayed coroutine plays the next-level clip and slides in the next-tagged
 * object. Tapping a balloon bursts it with an effect in its colour. Releasing the button schedules
 * the remaining pieces to return to their markers.
 */
using UnityEngine;
using System.Collections;

public class move : MonoBehaviour {
	Vector3 pos;
	GameObject obj;
    public AudioClip splash;
    public AudioClip welldone;
    public AudioClip nextlevel;
    GameObject target;
	float dis;
    /// <summary>
    /// Number of placed pieces; Update treats the level as complete when it equals 3.
    /// </summary>
    public int cnt = 0;
    int ballon_cnt = 0;
    /// <summary>
    /// Set after the completion block first runs, so that block never repeats.
    /// </summary>
    bool call = false;
    /// <summary>
    /// Balloon tints; pop picks one of these four at random.
    /// </summary>
    Color[] colors = {Color.cyan, Color.green, Color.yellow, Color.white};
    public GameObject ballon;
    public GameObject effect;
    public GameObject effect1;
    GameObject[] items;
    ParticleSystem[] parti;
    // Use this for initialization
    void Start () {
        items = GameObject.FindGameObjectsWithTag("Cartton");
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        foreach (GameObject item in items)
        {
            // Target outlines share the Cartton tag; only real pieces are shrunk to 0.4.
            if (!item.name.StartsWith("target"))
            {
                item.gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            }
        }


    }

    // Update is called once per frame
    void Update () {
        if (cnt == 3 && !call)
        {
            GameObject.Find("Panel").SetActive(false);
            StartCoroutine(pop());
            call = true;
            StartCoroutine(go());
            AudioSource audio = GetComponent<AudioSource>();
            audio.clip = welldone;
            audio.rolloffMode = AudioRolloffMode.Linear;
            audio.volume = 1.0f;
            audio.Play();
            
        }

        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("levels");
        }

        // The ray is cast every frame, and the object it hits is kept in obj so the release branch
        // can use it.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        Debug.DrawRay(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector3.forward, Color.red);
        if (Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            obj = hit.collider.gameObject;
            if (Input.GetMouseButton(0))
            {
                // Pieces pair with targets by name: a piece named X matches the object named
                // target_X.
                target = GameObject.Find("target_" + obj.gameObject.name);
            
                // A target_ outline shares the tag but has no target_ of its own.
                if (obj.tag.Equals("Cartton") && target != null)
                {

                    dis = Vector3.Distance(obj.transform.position, target.transform.position);

                    // While held, the piece takes the target's x and y scale, so it shows its
                    // final size.
                    obj.transform.localScale = new Vector3(target.transform.localScale.x, target.transform.localScale.y, 0);
                    // Example: a piece 0.25 units from its target counts as placed; at 0.4 units
                    // it just follows the pointer.
                    if (dis <= 0.3f)
                    {
                        target.GetComponent<SpriteRenderer>().color = Color.white;
                        gameObject.audio.Play();
						iTween.PunchScale(target, new Vector3(1, 1, 0), 1);
                        Instantiate(effect, target.transform.position, effect.transform.rotation); 

                        if (cnt <= 3)
                        {
                            cnt++;
                            Debug.Log(cnt);
                        }
                        Destroy(obj.gameObject);
                    }

                    else
                    {
                        // Moves the held piece to the hit point, with z set to 0.
                        obj.transform.position = new Vector3(hit.point.x, hit.point.y, 0);
                    }
                }
                if (obj.tag.Equals("ballon"))
                {
                    // The prefab's child particle systems are recoloured before it is
                    // instantiated, so the new burst matches the tapped balloon.
                    parti = effect1.GetComponentsInChildren<ParticleSystem>();
                    foreach(ParticleSystem particle in parti)
                    {
                        particle.startColor = obj.GetComponent<SpriteRenderer>().color;
                    }
                    Instantiate(effect1, obj.transform.position, effect1.transform.rotation);
                    AudioSource audio = GetComponent<AudioSource>();
                    audio.clip = splash;
                    audio.rolloffMode = AudioRolloffMode.Linear;
                    audio.volume = 1.0f;
                    audio.Play();
                    Destroy(obj.collider.gameObject);
                }   
            }
            else if (Input.GetMouseButtonUp(0))
            {
                // On release, starts the two-second delayed reset of the pieces.
                StartCoroutine(GoBack(obj));
            }
        }
    }
         
    /// <summary>
    /// Each run spawns four balloons 0.7 s apart, at a random x between -4.5 and 4.5 and two units
    /// above this object. After another 0.7 s it restarts while ballon_cnt is at most 20. The count
    /// grows by 4 per run, so after 6 runs it reaches 24 and spawning stops.
    /// </summary>
    IEnumerator pop()
    {
        for (int i = 1; i <= 4; i++)
        {
            // Integer Random.Range excludes the upper bound, so the indices 0 to 3 cover all four
            // colours.
            ballon.GetComponent<SpriteRenderer>().color = colors[Random.Range(0, 4)];
            Instantiate(ballon, new Vector3(Random.Range(-4.5f,4.5f), gameObject.transform.position.y + 2, 0), ballon.transform.rotation);
            ballon_cnt++;
            yield return new WaitForSeconds(0.7f);
            
        }
        
        yield return new WaitForSeconds(0.7f);
        if(ballon_cnt<=20)
        StartCoroutine(pop());
        else
        StopCoroutine(pop());
    }
        

    IEnumerator GoBack(GameObject g)
    {
        yield return new WaitForSeconds(2f);
        foreach(GameObject item in items)
        {
            // Placed pieces are destroyed.
            if (item == null) continue;
            GameObject marker;
            // Home positions come from markers named after the piece plus pos; for example, X
            // returns to Xpos at scale 0.5.
            marker= GameObject.Find(item.name+"pos");
            if (marker != null)
            {
                item.transform.position = marker.transform.position;
                item.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            }
        }
    }

    /// <summary>
    /// Five seconds after completion, plays the next-level clip and moves the next-tagged object 16
    /// units right over one second.
    /// </summary>
    IEnumerator go()
    {
        yield return new WaitForSeconds(5f);
        AudioSource audio = GetComponent<AudioSource>();
        audio.clip = nextlevel;
        audio.rolloffMode = AudioRolloffMode.Linear;
        audio.volume = 1.0f;
        audio.Play();
        iTween.MoveBy(GameObject.FindGameObjectWithTag("next"), new Vector3(16f, 0, 0), 1);
        
    }
}
