/*
 * Hides this pickup at start when its saved flag is set, and on player contact logs analytics,
 * reports the collection and deactivates.
 */
using UnityEngine;

public class Jerrycan : MonoBehaviour {

	void Start () {
        // The key joins level and object names, so same-named pickups in different levels keep
        // separate flags.
        string name = Application.loadedLevelName + this.gameObject.name;
        BoolUserData.RegisterData(name, false);
        if (BoolUserData.FindByName(name).GetValue())
        {
            this.gameObject.SetActive(false);
        }
    }
	void Update () {

	}

	void OnTriggerEnter (Collider other){
        if (other.tag == "Player")
        {
            GAProxy.googleAnalytics.LogEvent("jerrycan collected", Application.loadedLevelName, this.gameObject.name, 1L);
			GameManager.GetInstance().CollectJerrycan(this.gameObject.name);
			this.gameObject.SetActive (false);
        }
	}
}
