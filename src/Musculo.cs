/*
 * Pairs one bone with three torque magnitudes. executaForca scales the bone's up, right and
 * forward axes by those values and applies them as impulse torques. estaAtivado reports the bone's
 * kinematic flag.
 */
using UnityEngine;
using System;

public class Musculo: System.Object  {

	public GameObject Osso;

	public float fltForcaX;
	public float fltForcaY;
	public float fltForcaZ;
	
	public Musculo(GameObject thatOsso){
		Osso = thatOsso;
		fltForcaX = 0;
		fltForcaY = 0;
		fltForcaZ = 0;
	
		desativar();
	}
	
	public void ativar(){
	}
	
	public void desativar(){
	}
	
	public bool estaAtivado(){
		return Osso.rigidbody.isKinematic;
	}
	
	public void executaForca(){
		Osso.rigidbody.AddRelativeTorque(Osso.transform.up * fltForcaY, ForceMode.Impulse);
		Osso.rigidbody.AddRelativeTorque(Osso.transform.right * fltForcaX, ForceMode.Impulse);
		Osso.rigidbody.AddRelativeTorque(Osso.transform.forward * fltForcaZ, ForceMode.Impulse);
	}
	
}
