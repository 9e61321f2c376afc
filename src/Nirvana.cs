using UnityEngine;

public class Nirvana : MonoBehaviour {
	public bool invertido;
	public float forca;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey (KeyCode.K)){
		}
		if(Input.GetKey (KeyCode.L)){
		}
	}

	void FixedUpdate(){
		rigidbody.AddRelativeTorque(Vector3.right * forca * (invertido? -1 : 1));
	}
}
