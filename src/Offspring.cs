using UnityEngine;

public class Offspring : MonoBehaviour {
	public bool invertido;
	public float forca ;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey (KeyCode.K)){
			forca += 0.1f;
		}
		if(Input.GetKey (KeyCode.L)){
			forca -= 0.1f;
		}
	}
	
	void FixedUpdate(){
		rigidbody.AddRelativeTorque(Vector3.forward * forca * (invertido? -1 : 1));
		
	}
}
