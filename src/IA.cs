/*
 * Runs a genetic-style loop over Agente arms. It spawns numIndividuos copies of the prefab and
 * gives each a list of 500 random commands from -1, 0 and 1. Each frame it then waits until every
 * agent has finished its run. It scores each agent from its logged z angles and sorts the list
 * best first. It then copies the best agent's commands to all agents, updates their displays and
 * restarts them. Roulette selection, two-point crossover and mutation helpers work on the same
 * sorted list and set the flags that Agente shows as colours.
 */
using UnityEngine;
using System.Collections.Generic;

public class IA : MonoBehaviour {

	public GameObject individoBase;
	private GameObject[] individuos;
	private List<Agente> agentes;
	private int numIndividuos = 1;
	private int numComandos = 500;
	private int preservar;
	
	private bool umaVez = false;
	private float anguloConstante = 999;
	private int comandosAnguloConstante = 0;
	private int comandosEmAnguloCorreto = 0;
	// Use this for initialization
	void Start () {
		individuos = new GameObject[numIndividuos];
		agentes = new List<Agente>();
		Vector3 posInicial = new Vector3(-10,1,16);
		for(int i=0; i<numIndividuos; i++){
			// Each copy is placed 2.5 units further along negative x, so the first one sits at
			// (-12.5, 1, 16).
			posInicial = posInicial - new Vector3(2.5f,0,0);
			individuos[i] = (GameObject)Instantiate(individoBase, posInicial, Quaternion.identity );
			agentes.Add(individuos[i].transform.Find("Hips/Spine/Spine1/Spine2/LeftShoulder/LeftArm").GetComponent<Agente>());
		}
		// The number of top-ranked agents kept unchanged is truncated: 1 individual gives 0 and 20
		// give 3.
		preservar = (int)(0.15f*numIndividuos);
	}
	
	// Update is called once per frame
	void Update () {
		// The first frame only assigns commands, because the agents' own Start must have created
		// their lists before ciclo reads them.
		if(!umaVez){
			umaVez = true;
			for(int i=0; i<agentes.Count; i++){
				agentes[i].Comandos = criaListaComandosAleatorios();
				agentes[i].ComandosAnt = new List<int>(agentes[i].Comandos) ;
			}

		}
		else{
			ciclo();

		}
	}
	void ciclo(){
		for(int i=0; i<numIndividuos; i++){
			// Any agent still running makes the whole step wait until the next frame.
			if(!agentes[i].CicloFinalizado)
				return;
		}
		float total = Avaliacao();
		foreach(Agente a in agentes)
		{
			// After sorting, agentes[0] holds the highest score, so every agent receives a copy of
			// the best command list.
			a.Comandos = new List<int>(agentes[0].Comandos);

			a.AtualizaDisplay();

		} 
		for(int i=0; i<numIndividuos; i++){
			agentes[i].CicloFinalizado = false;
		}
	}
	List<int> criaListaComandosAleatorios(){
		List<int> comandos = new List<int>();
		for(int i=0; i<numComandos; i++){
			comandos.Add(GeneAleatorio());
		}

		return comandos;
	}
	int GeneAleatorio(){
		// Splits the range into roughly equal thirds: below 0.333 gives -1, above 0.666 gives 1,
		// and the rest gives 0.
		float r = Random.value;
		if(r<0.333f)
			return -1;
		else if(r>0.666f)
			return 1;
		else 
			return 0;
	}
	float Avaliacao(){
		float total = 0;
		for(int i=0; i<numIndividuos; i++){
			agentes[i].Pontuacao = Avalia(agentes[i].AnguloZ);
			total += agentes[i].Pontuacao;
		}
		print("Total: " + total + " Media" + total/numIndividuos);
		// Sorts in place, so index order becomes rank order, and Roleta and Mutacao rely on that
		// order.
		agentes.Sort(ComparaPontuacao);
		return total;
	}

	static int ComparaPontuacao(Agente a, Agente b){
		// Negates the comparison so the sort is descending.
		return a.Pontuacao.CompareTo(b.Pontuacao) * -1;
	}
	float Avalia(float[] angulosZ){
		float total = 0;
		// Resets the streak fields for each agent before scanning that agent's angles.
		comandosEmAnguloCorreto = 0;
		comandosAnguloConstante = 0;
		anguloConstante = 999f;
		float calc = 0;
		for(int i=0; i< angulosZ.Length; i++){
			// Each sample adds at most 1, so 500 angles score between 0 and 500.
			calc = AvaliaAnguloCorretoPorcent(angulosZ[i]);
			if(calc != 0){
				total += calc;
			} else {
				comandosEmAnguloCorreto = 0;
				comandosAnguloConstante = 0;
				anguloConstante = 999;
			}
		}
		if(total < 0) return 0;
		return total;
	}

	float AvaliaAnguloCorreto(float angulo){
		if(angulo < 10 || angulo > 350)
			return 1;
		else
			return 0;
	}

	/// <summary>
	/// Scores closeness to 0 degrees in a 10-degree window: an angle of 5 gives 0.5 and 0 gives 1,
	/// while 355 gives 0.5 and 359.9 gives 0.99.
	/// </summary>
	float AvaliaAnguloCorretoPorcent(float angulo){
		if(angulo < 10){
			return (10-angulo)/10;
		} else if(angulo > 350){
			return (angulo - 350)/10;
		}
		else
			return 0;
	}

	float AvaliaAnguloConstante(float angulo){
		// Counts an angle as unchanged when it is within 1 degree of the stored one, including
		// across the 360 wrap, and returns the streak length as the bonus.
		if(Mathf.Abs(anguloConstante - angulo) <= 1f || Mathf.Abs(anguloConstante + 360 - angulo) <= 1f){
			comandosAnguloConstante++;
			return CalculaBonusPorSequencia(comandosAnguloConstante);
		}
		else{
			anguloConstante = angulo;
			comandosAnguloConstante = 0;
			return 0f;
		}
	}
	float AvaliaComandosEmAnguloCorreto(float angulo){
			return CalculaBonusPorSequencia(comandosEmAnguloCorreto);
	}
	float PunicaoAnguloLimite(float angulo){
		// Both bands return -5, so any angle strictly between 80 and 278, except exactly 180, is
		// penalised.
		if(angulo > 180 && angulo < 278)
			return -5f;
		if(angulo < 180 && angulo > 80)
			return -5f;
		return 0;
	}

	float CalculaBonusPorSequencia(int sequencia){
		return sequencia;
	}
	void Recombinacao(float total){
		List<List<int>> novosComandos =  new List<List<int>>();
		// Four pairs give eight children, which overwrite the eight lowest-ranked agents, last
		// first.
		for(int i=0; i<4; i++){
			Agente individuo1 = Roleta(total);
			Agente individuo2 = Roleta(total);
			int ponto1 = PontoCorte(0);
			int ponto2 = PontoCorte(ponto1);
			List<int> comando1 = new List<int>(individuo1.Comandos);
			List<int> comando2 = new List<int>(individuo2.Comandos);
			// Swaps every gene from ponto1 to ponto2 inclusive between the two copies; the
			// parents' lists are left as they were.
			while(ponto1<=ponto2){
				comando1[ponto1] = individuo2.Comandos[ponto1];
				comando2[ponto1] = individuo1.Comandos[ponto1];
				if(individuo2.Comandos[ponto1] != individuo1.Comandos[ponto1])
					print("CHANGE");
				ponto1++;
				print("MUDA");
			}
			novosComandos.Add(comando1);
			novosComandos.Add(comando2);
		}
		int k = 1;
		foreach(List<int> l in novosComandos){
			agentes[agentes.Count - k].Comandos = l;
			agentes[agentes.Count - k].houveRecombinacao = true;
			k++;
		}
	}
	Agente Roleta(float total){
		// Draws a point on a wheel of the total score and subtracts scores in order. With scores 3
		// and 1 and a draw of 3.5, the first subtraction leaves 0.5 and the second leaves -0.5, so
		// the second agent is picked.
		float roleta = Random.value*total;
		foreach(Agente a in agentes){
			roleta -= a.Pontuacao;
			if(roleta <= 0)
				return a;
		}
		return agentes[agentes.Count - 1];
	}
	int PontoCorte(int inicial){
		// Returns a cut point at or above inicial, scaled over the span left up to numComandos, so
		// the second cut never comes before the first.
		return (int)(Random.value * (numComandos-inicial)) + inicial;
	}
	void Mutacao(){
		int k = 1;
		foreach(Agente individuo in agentes){ 
			// Rank is 1-based; k is increased before the check, so with preservar 3 the ranks 1
			// and 2 are kept and mutation starts at rank 3.
			individuo.Posicao = k;
			k++;
			if(k > preservar){
				for(int i=0; i<individuo.Comandos.Count; i++){
					// Each gene has a 0.5% chance of being redrawn, about 2.5 genes per list of
					// 500.
					if(Random.value < 0.005f ){
						individuo.Comandos[i] = GeneAleatorio();
						individuo.houveMutacao = true;
					}
				}
			}
			else{
				individuo.houvePreservacao = true;
			}
			individuo.AtualizaDisplay();
		}
	}
}
