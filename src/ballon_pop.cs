using UnityEngine;

public class ballon_pop : MonoBehaviour {
    private GameObject obj;
	// Use this for initialization
	void Start () {
        
	}

    // Update is called once per frame
    void Update () 
    {
        // Rises one world unit per second, regardless of frame rate.
        transform.Translate(new Vector3(0, 1 * Time.deltaTime, 0));
    }
}
