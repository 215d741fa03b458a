using UnityEngine;
using System.Collections.Generic;

public class ParkingPlace : MonoBehaviour {

	public List<ParkTrigger> parkTriggers;
	public bool IsParked { get; private set; }

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		CheckTriggers ();
	}

	/// <summary>
	/// All triggers must be active at once; an empty list parks at once.
	/// </summary>
	void CheckTriggers(){
		foreach (var parkTrigger in parkTriggers) {
			if (!parkTrigger.IsActive) {
				return;
			}
		}
		IsParked = true;
	}
}
