/*
 * Tries to hold this body near its starting z tilt. If the z angle moves into 270 to 340 or 20 to
 * 270, it raises or lowers estabilizador by 0.01, snaps back to the stored rotation and stops
 * itself and its first child. Every frame it then applies a forward torque of estabilizador × (1 +
 * sin z). For example, z = 0 gives 7, and z = 350 gives about 7 × 0.826 ≈ 5.78.
 */
using UnityEngine;

public class QOTSAequilibrio : MonoBehaviour {

	// Use this for initialization
	public Quaternion rotacao;
	public float estabilizador = 7;
	void Start () {
		rotacao = transform.localRotation;
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.localRotation.eulerAngles.z < 340 && transform.localRotation.eulerAngles.z > 270){
			print ("MAIOR " );
						estabilizador += 0.01f;
						// This torque is followed at once by a rotation reset and zeroed
						// velocities in the same frame.
						rigidbody.AddRelativeTorque(Vector3.forward * estabilizador * rigidbody.angularVelocity.z, ForceMode.VelocityChange );
						transform.localRotation = rotacao;
						rigidbody.velocity = Vector3.zero;
						rigidbody.angularVelocity = Vector3.zero;
						// Needs a first child with a rigidbody, or these lines fail.
						transform.GetChild(0).rigidbody.velocity = Vector3.zero;
						transform.GetChild(0).rigidbody.angularVelocity = Vector3.zero;
					}
		else if (transform.localRotation.eulerAngles.z > 20 && transform.localRotation.eulerAngles.z < 270){
			print ("MENOR " );
			estabilizador -= 0.01f;
			transform.localRotation = rotacao;
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			transform.GetChild(0).rigidbody.velocity = Vector3.zero;
			transform.GetChild(0).rigidbody.angularVelocity = Vector3.zero;
				
		}
		else
		{
			print ("NORMAL");
		}
		
		

		print (estabilizador * (1 - Mathf.Sin(transform.localRotation.eulerAngles.z * Mathf.Deg2Rad)) + " " + transform.localRotation.eulerAngles.z);
		// Runs every frame, including in the normal band.
		rigidbody.AddRelativeTorque(Vector3.forward * estabilizador * (1 + Mathf.Sin (transform.localRotation.eulerAngles.z * Mathf.Deg2Rad))) ;
	}
}
