using UnityEngine;

public class scalar_cart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		gameObject.transform.position=new Vector3(GameObject.Find("Panel").GetComponent<Transform>().transform.position.x	+	0.7f,gameObject.transform.position.y,0);
		GameObject newObj = new GameObject(gameObject.name + "pos");
		newObj.transform.position=gameObject.transform.position;
		newObj.transform.localScale=gameObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
