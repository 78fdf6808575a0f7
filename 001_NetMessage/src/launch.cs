using UnityEngine;
using MATSDK;

public class launch : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Install tracking starts once, when this component first becomes active.
		Partytrack.start (1, "sample");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
