using UnityEngine;

/// <summary>
/// Component with no behaviour yet; attaching it does nothing.
/// </summary>
public class Publicidad : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
