using UnityEngine;

/// <summary>
/// This component has no behaviour; attaching it does nothing.
/// </summary>
public class GUI_Buttons : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
