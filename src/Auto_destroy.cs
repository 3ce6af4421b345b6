using UnityEngine;

public class Auto_destroy : MonoBehaviour {
    // Use this for initialization
    void Start () {

    }
	
    // Update is called once per frame
    void Update () {
        // Removes this effect object once its particle system has finished playing.
        if (gameObject.GetComponent<ParticleSystem>().isStopped) {
            Destroy(gameObject);
        }
    }
}
