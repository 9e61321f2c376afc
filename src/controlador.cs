/*
 * Collects every rigidbody bone under the Hips child. Space cycles through them and W pushes the
 * selected bone upward each frame it is held. The other helpers step stored angles by fixed
 * amounts on each call and clamp at limits: the head sways between -90 and 90, and the leg bends
 * grow by 0.1 per call.
 */
using UnityEngine;
using System.Collections.Generic;

public class controlador : MonoBehaviour {
	GameObject esqueleto;
	GameObject cintura;
	GameObject espinha;
	GameObject femurDir;
	GameObject femurEsq;
	public GameObject canelaDir;
	GameObject canelaEsq;
	GameObject peDir;
	GameObject peEsq;
	GameObject dedoDir;
	GameObject dedoEsq;

	List<GameObject> ossos;

	public GameObject neck;
	public float cabecaX;
	public float cabecaY;
	public float cabecaZ;
	public bool controller;
	public float dobrarAgulo;

	int ossoSelecionado;

	// Use this for initialization
	void Start () {
		//inicia variaveis
		cabecaX = 0;
		cabecaY = 0;
		cabecaZ = 0;
		controller = false;
		dobrarAgulo = 0;
		
		//pega esqueleto
		Transform quadril = transform.FindChild("Hips");
		// Without Hips, ossos stays null, and Update checks for that to skip all input.
		if(quadril == null) {
			Debug.LogError("esqueleto nao encontrado!");
			return;
		}
		esqueleto = quadril.gameObject;
		
		//inicia lista
		ossos = new List<GameObject>();

		AdicionarOssos(esqueleto);

		ossoSelecionado = 0;

	}

	/// <summary>
	/// Depth-first walk that adds only descendants with a rigidbody, so Hips itself is not in the
	/// list.
	/// </summary>
	void AdicionarOssos(GameObject osso){
		foreach(Transform child in osso.transform){
			if(child.GetComponent<Rigidbody>() != null){
				ossos.Add(child.gameObject);
			}
			AdicionarOssos(child.gameObject);
		}
	}
	// Update is called once per frame
	void Update () {
		if(ossos == null)
			return;
		if(Input.GetKeyDown(KeyCode.Space)){
			ossoSelecionado++;
			if(ossos.Count <= ossoSelecionado){
				ossoSelecionado = 0;
			}
			print("Osso selecionado = " + ossos[ossoSelecionado].name + ossos.Count);
		}
		if(Input.GetKey(KeyCode.W))
			aplicaForca(ossos[ossoSelecionado]);
	}

	void aplicaForca(GameObject osso){
		// Force is in world up and added every frame while W is held.
		osso.rigidbody.AddForce(Vector3.up * 50);
	}
	void giraOsso(GameObject osso, Vector3 giro){
		osso.transform.localEulerAngles = osso.transform.localEulerAngles + giro;
	}
	void Update2(){
		neck.transform.localEulerAngles = new Vector3(cabecaX, cabecaY, cabecaZ);
		
		if(!controller){
			// Swings the head back and forth. The flag stays false while the angle rises, turns
			// true when it reaches 90, and turns false again when it falls to -90.
			controller = !RotacionaCabecaX(true);
		}else{
			controller = RotacionaCabecaX(false);
		}
		if(transform.position.y < 10){
			dobrarPe();
		}
	}

	bool RotacionaCabecaX(bool boolAumenta){
		if(boolAumenta){
			cabecaX += 1;
			if(cabecaX >= 90){
				cabecaX = 90;
				return false;
			}
			return true;
		}else {
			cabecaX -= 1;
			if(cabecaX <= -90){
				cabecaX = -90;
				return false;
			}
			return true;
		}
	}

	void dobrarPernas(){
		// dobrarAgulo is shared by all bend helpers, so each call adds a growing step, e.g. -0.1,
		// then -0.2, and so on.
		if(dobrarAgulo < -4f) return;
		dobrarAgulo -= 0.1f;
		Vector3 agulo = new Vector3(0, dobrarAgulo, 0);
		femurDir.transform.localEulerAngles = femurDir.transform.localEulerAngles + agulo;
	}
	void dobrarJoelhos(){
		// The knee, foot and toe helpers all stop once the shared angle passes 2.5.
		if(dobrarAgulo > 2.5f) return;
		dobrarAgulo += 0.1f;
		Vector3 agulo = new Vector3(0, dobrarAgulo, 0);
		canelaDir.transform.localEulerAngles = canelaDir.transform.localEulerAngles + agulo;
	}
	void dobrarPe(){
		if(dobrarAgulo > 2.5f) return;
		dobrarAgulo += 0.1f;
		Vector3 agulo = new Vector3(0, dobrarAgulo, 0);
		canelaDir.transform.localEulerAngles = canelaDir.transform.localEulerAngles + agulo;
	}
	void dobrarDedo(){
		if(dobrarAgulo > 2.5f) return;
		dobrarAgulo += 0.1f;
		Vector3 agulo = new Vector3(0, dobrarAgulo, 0);
		canelaDir.transform.localEulerAngles = canelaDir.transform.localEulerAngles + agulo;
		femurDir.transform.localEulerAngles = femurDir.transform.localEulerAngles + agulo;
	}
	bool RotacionaCabecaY(bool boolAumenta){
		if(boolAumenta){
			cabecaY += 1;
			// The Y limits are uneven: the angle rises to 50 but falls to -90.
			if(cabecaY >= 50){
				cabecaY = 50;
				return false;
			}
			return true;
		}else {
			cabecaY -= 1;
			if(cabecaY <= -90){
				cabecaY = -90;
				return false;
			}
			return true;
		}
	}

}
