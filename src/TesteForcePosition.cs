/*
 * Exposes a GameObject field osso, and Start and Update have empty bodies.
 */
using UnityEngine;

public class TesteForcePosition : MonoBehaviour {
	public GameObject osso;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
