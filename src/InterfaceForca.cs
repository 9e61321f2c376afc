/*
 * Gathers every rigidbody found under the skeleton into a list of Musculo objects. Space steps
 * through them and wraps back to the first. On-screen sliders edit the selected one's three torque
 * values between -250 and 250. FixedUpdate then applies every muscle's torque each physics step,
 * not just the selected one's.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class InterfaceForca : MonoBehaviour {
	public GameObject esqueleto;
	List<Musculo> musculos;
	Musculo musculoSelecionado;

	int ossoSelecionado;
	// Use this for initialization
	void Start () {
		//inicia lista
		musculos = new List<Musculo>();
		
		AdicionarOssos(esqueleto);
	
		//define musculo selecionado
		ossoSelecionado = 0;
		// Needs at least two rigidbodies below the skeleton, since index 1 is also used right
		// after.
		musculoSelecionado = musculos[ossoSelecionado];
		
		//ativa o musculo
		musculoSelecionado.ativar();
		musculos[1].ativar();

	}
	
	//procura ossos e adiciona a lista de músculos
	void AdicionarOssos(GameObject osso){
		// Depth-first walk over all descendants; the root object itself is never added.
		foreach(Transform child in osso.transform){
			if(child.GetComponent<Rigidbody>() != null){
				musculos.Add(new Musculo(child.gameObject));
			}
			AdicionarOssos(child.gameObject);
		}
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space)){
			musculoSelecionado.desativar();
			ossoSelecionado++;
			// Wraps to the first muscle after the last one.
			if(musculos.Count <= ossoSelecionado){
				ossoSelecionado = 0;
			}
			musculoSelecionado = musculos[ossoSelecionado];
			musculoSelecionado.ativar();
		}
	}
	void FixedUpdate(){
		musculos.ForEach(delegate(Musculo musc){
			musc.executaForca();
		});
	}

	void OnGUI(){
		GUI.Label (new Rect (10, 12, 100, 35), "X"); GUI.Label (new Rect (10, 32, 100, 35), "Y"); GUI.Label (new Rect (10, 52, 100, 35), "Z");
		GUI.Label (new Rect (150, 12, 100, 35), musculoSelecionado.fltForcaX.ToString());
		GUI.Label (new Rect (150, 32, 100, 35), musculoSelecionado.fltForcaY.ToString());
		GUI.Label (new Rect (150, 52, 100, 35), musculoSelecionado.fltForcaZ.ToString());
		// Reads and writes the selected muscle in the same GUI pass, so the next FixedUpdate uses
		// the edited values.
		musculoSelecionado.fltForcaX = GUI.HorizontalSlider (new Rect (40, 20, 100, 15), musculoSelecionado.fltForcaX, -250f, 250f);
		musculoSelecionado.fltForcaY = GUI.HorizontalSlider (new Rect (40, 40, 100, 15), musculoSelecionado.fltForcaY, -250f, 250f);
		musculoSelecionado.fltForcaZ = GUI.HorizontalSlider (new Rect (40, 60, 100, 15), musculoSelecionado.fltForcaZ, -250f, 250f);
		GUI.Label (new Rect (200, 12, 100, 35), musculoSelecionado.Osso.name);
	}
}
