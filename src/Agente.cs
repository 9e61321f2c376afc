/*
 * Drives one arm joint through a list of commands, one command per frame. A +1 or -1 command
 * changes the Offspring torque force by 0.05, and before each step the joint's local z angle is
 * logged. A 30-frame rest comes before each run. When the list is used up, the run is flagged
 * finished. IA then reads the logged angles, assigns new commands, calls AtualizaDisplay and sets
 * CicloFinalizado to false, and that setter resets the counter, force, rotation and velocities for
 * the next run.
 */
using UnityEngine;
using System.Collections.Generic;

public class Agente : MonoBehaviour {

	private float[] angulosZ;
	private float totalAngular = 0;
	private List<int> comandosAnt;
	private List<int> comandos;
	private int cont;
	private Offspring offspring;
	private Offspring2 offspring2;
	public Quaternion rotacaoInicial;
	private float pontuacao;
	private int posicao;
	private bool cicloFinalizado;
	public GameObject display;
	public GameObject anteBraco;
	public bool houvePreservacao;
	public bool houveRecombinacao;
	public bool houveMutacao;
	public bool houveMudancaCompleta;
	public int estadoRepouso;
	// Use this for initialization
	void Start () {
		
		// Holds one z angle per executed command, so the command list must have at most 500
		// entries for the write in Update to stay in range.
		angulosZ = new float[500];
		comandos = new List<int>();
		offspring = GetComponent<Offspring>();
		offspring2 = anteBraco.GetComponent<Offspring2>();
		rotacaoInicial = transform.localRotation;
		cont = 0;
		estadoRepouso = 30;
	}
	
	// Update is called once per frame
	void Update () {
		// The rest counter drops by one per frame. It is set to 30 at start and again when a run
		// ends, so the arm settles before commands run.
		if(estadoRepouso != 0){
			EstadoRepouso();
			return;
		}
		// After the last command, cont stays equal to Count, so nothing runs until CicloFinalizado
		// is set to false and cont goes back to 0.
		if(comandos.Count == 0 || comandos.Count <= cont)
			return;
		angulosZ[cont] = transform.localRotation.eulerAngles.z;
		// A zero command leaves the force unchanged, so the force is a running sum: commands +1,
		// +1, -1 give 0.05.
		if(comandos[cont] > 0){
			offspring.forca += 0.05f; 
		}
		else if (comandos[cont] < 0){
			offspring.forca -= 0.05f;
		}
		cont++;
		if(cont == comandos.Count){
			// Setting the flag to true only stores it; the reset happens only when it is set to
			// false.
			CicloFinalizado = true;
			estadoRepouso = 30;
			print("Acabou");
		}
	}
	void EstadoRepouso(){
		estadoRepouso--;
	}
	public List<int> Comandos {
		get { return comandos; }
		set { comandos = value; }
	}

	public List<int> ComandosAnt {
		get { return comandosAnt; }
		set { comandosAnt = value; }
	}

	public float[] AnguloZ  {
		get { return angulosZ; }
		set { angulosZ = value; }
	}

	public float Pontuacao {
		get { return pontuacao; }
		set { pontuacao = value; }
	}
	public int Posicao {
		get { return posicao; }
		set { posicao = value; }
	}
	public bool CicloFinalizado {
		get { return cicloFinalizado; }
		// Setting false restarts the run: it rewinds the command index, clears the force, restores
		// the initial rotation and stops the rigidbody.
		set {
				if(!value){
					cont = 0;
					offspring.forca = 0;
					transform.localRotation = rotacaoInicial;
					rigidbody.angularVelocity = new Vector3(0,0,0);
					rigidbody.velocity = new Vector3(0,0,0);
				}
				cicloFinalizado = value; 
			}
	}
	public void AtualizaDisplay(){
		display.GetComponent<TextMesh>().color = Color.white;
		if(houvePreservacao){
			display.GetComponent<TextMesh>().color = Color.yellow;
			float totalDepois = 0;
			// Angles of 180 or below get 360 added, so the values near 0 add up without a jump:
			// 355 stays 355 and 5 becomes 365.
			foreach(float f in angulosZ){
				if(f > 180)
					totalDepois += f;
				else
					totalDepois += (f + 360);
			}
			if(totalAngular != 0){
				print("Total Antes: " + totalAngular + " Total Depois" + totalDepois + " Diferença:" + (totalAngular - totalDepois));
			}
			totalAngular = totalDepois;
		}
		else
			totalAngular = 0f;
		// Later checks overwrite earlier colours, so red wins over all others, and recombination
		// or mutation colours win over yellow.
		if(houveRecombinacao && houveMutacao)
			display.GetComponent<TextMesh>().color = Color.cyan;
		else if(houveRecombinacao)
			display.GetComponent<TextMesh>().color = Color.green;
		else if(houveMutacao)
			display.GetComponent<TextMesh>().color = Color.blue;
		if(houveMudancaCompleta)
			display.GetComponent<TextMesh>().color = Color.red;
		if(HouveAlteracao() && houvePreservacao)
			display.GetComponent<TextMesh>().color = Color.red;
		// Keeps a copy of the current commands so the next HouveAlteracao call compares against
		// them.
		comandosAnt = new List<int>(comandos);

		EstadosIniciais();
		// Appends to the existing text, so each update adds a new line with rank and score.
		display.GetComponent<TextMesh>().text +=  "\n" + Posicao + "-" + Pontuacao;
	}
	/// <summary>
	/// Walks the current commands and returns true at the first entry that differs from the stored
	/// copy.
	/// </summary>
	bool HouveAlteracao(){
		for(int i=0; i<comandos.Count; i++){
			if(comandos[i] != comandosAnt[i])
				return true;
		}
		return false;
	}
	void EstadosIniciais(){
		houvePreservacao = false;
		houveRecombinacao = false;
		houveMutacao = false;
		houveMudancaCompleta = false;
	}

}
