using UnityEngine;

public class ParkTrigger : MonoBehaviour {

	public bool IsActive { get; private set; }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// One Player exit clears the flag even if another Player collider stays inside.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			IsActive = true;
		}
	}

	void OnTriggerExit(Collider other){
		if (other.tag == "Player") {
			IsActive = false;
		}
	}
}
