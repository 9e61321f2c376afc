/*
 * Lets the keyboard spin this rigidbody for testing. T and Y add an instant angular velocity
 * change of plus or minus 1 around local up, while G/H and N/M apply torque of plus or minus 5
 * around local forward and right. When importante is set, it also prints the w component of the
 * local rotation.
 */
using UnityEngine;

public class Greenday : MonoBehaviour {

	public bool importante;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if( Input.GetKey( KeyCode.T ) )
		{
			rigidbody.AddRelativeTorque(Vector3.up * 1f, ForceMode.VelocityChange);
		}  
		if( Input.GetKey( KeyCode.Y ) )
		{
			rigidbody.AddRelativeTorque(Vector3.up * -1f, ForceMode.VelocityChange);
		}  
		if( Input.GetKey( KeyCode.G ) )
		{
			rigidbody.AddRelativeTorque(Vector3.forward * 5f);
		}  
		if( Input.GetKey( KeyCode.H ) )
		{
			rigidbody.AddRelativeTorque(Vector3.forward * -5f);
		}
		if( Input.GetKey( KeyCode.N ) )
		{
			rigidbody.AddRelativeTorque(Vector3.right * 5f);
		}
		if( Input.GetKey( KeyCode.M ) )
		{
			rigidbody.AddRelativeTorque(Vector3.right * -5f);
		}
		if(importante)
			print(rigidbody.transform.localRotation.w);
	}
}
