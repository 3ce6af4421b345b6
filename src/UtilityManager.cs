/*
 * On start, creates the plugin prefab unless a Plugin-tagged object already exists.
 */
using UnityEngine;

public class UtilityManager : MonoBehaviour {
	public GameObject pluginPrefab;
	// Use this for initialization
	void Start () {
		GameObject plugin = GameObject.FindGameObjectWithTag("Plugin");
		
		if (plugin == null)
		{
		Instantiate(pluginPrefab);
		}
		
	}
	

}
