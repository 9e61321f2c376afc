/*
 * Alternates every frame between two outgoing messages to an external trainer. One frame sends the
 * arm's state tagged C, and the next resends that text retagged T with a torque sign appended.
 * Replies are polled after each send, and an F reply updates the Offspring force that the next
 * state message reports.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using SharpConnect;

public class TesteCallContext : MonoBehaviour
{
	public Connector test = new Connector ();
	public string enderecoTreinador = "192.168.0.104";
	string lastMessage;
	public Transform PlayerCoord;
	string novaMensagem;
	/// <summary>
	/// Set to true after a state message so that the following Update sends the training message
	/// built from it, then set back to false.
	/// </summary>
	bool houveComando;
	Offspring offspring;
	int count;
	// Use this for initialization
	void Start () {
		offspring = this.GetComponent<Offspring>();
		Debug.Log (test.fnConnectResult (enderecoTreinador, 10000, System.Environment.MachineName));
		if(test.res!=string.Empty)
		{
			Debug.Log (test.res);
		}
		
	}
	// Update is called once per frame
	void Update () {
		if(houveComando)
		{
			TreinaBraco();
		}
		else
		{
			ComputaBraco();
		}
		// Rotina is polled twice per frame, and each reply is handled once because res is cleared
		// after use.
		test.Rotina();
		if(!test.res.Equals(string.Empty)){
			
			Controle(test.res);
			print("Resposta:"+test.res);
			test.res = string.Empty;
		}
		test.Rotina();
		if(!test.res.Equals(string.Empty)){
			
			Controle(test.res);
			print("Resposta2:"+test.res);
			test.res = string.Empty;
		}
	}

	


	void XOR()
	{
		count++;
		// count is incremented first, so the first call sends "1,0" and the four pairs repeat
		// every four calls.
		if (count %4==0)
			{
				test.fnPacketTest("1,1");

			}else if(count%4==1)
			{
				test.fnPacketTest("1,0");
			}else if(count%4==2)
			{
				test.fnPacketTest("0,1");
			}else
			{
				test.fnPacketTest("0,0");
		}
	}
	void TreinaBraco()
	{
		houveComando = false;
		// This reuses the fifteen fields built by ComputaBraco on the previous frame, turning the
		// leading C tag into T before three more fields are appended.
		novaMensagem = novaMensagem.Replace("C", "T");
		float rotZ = this.transform.localRotation.eulerAngles.z;
		string comandoTorque = "1";
		// Euler z lies in [0,360), so 270 gives "-1", while 90 or exactly 180 keeps "1".
		if(rotZ<360 && rotZ>180)
		{
			comandoTorque = "-1";
		}
		AdicionaAMensagem(0);
		AdicionaAMensagem (0);
		AdicionaAMensagem (comandoTorque); 
		EnviaMensagem ();
	}
	void ComputaBraco()
	{
		houveComando = true;
		LimpaMensagem ();
		AdicionaAMensagem("C");
		//rotacao inserida na mensagem
		Quaternion rotacao = this.transform.localRotation;
		Vector3 velocidadeA = this.rigidbody.angularVelocity;

		AdicionaAMensagem (rotacao.x);
		AdicionaAMensagem (rotacao.y);
		AdicionaAMensagem (rotacao.z);
		AdicionaAMensagem (rotacao.w);
		
		//oficina
		AdicionaAMensagem (0f);//posicao x não importa
		AdicionaAMensagem (0f);//posicao y não importa
		AdicionaAMensagem (0f);//posicao z não importa
		AdicionaAMensagem (1f);//flag que diz se esta sobre a oficina
		//angular velocity
		AdicionaAMensagem (velocidadeA.x);
		AdicionaAMensagem (velocidadeA.y);
		AdicionaAMensagem (velocidadeA.z);
		//velocidade
		AdicionaAMensagem (0f);//x
		AdicionaAMensagem (0f);//z
		//forca anterior aplicada
		AdicionaAMensagem (offspring.forca);
		//fim do computaBraco
		EnviaMensagem ();

	}
	void AdicionaAMensagem(float flt)
	{
		// '!' ends every field, the same separator Controle splits replies on.
		novaMensagem = novaMensagem + flt.ToString() +"!";
	}
	void AdicionaAMensagem(string str)
	{
		novaMensagem = novaMensagem + str +"!";
	}
	void EnviaMensagem()
	{
		MonoBehaviour.print(novaMensagem);
		test.fnPacketTest(novaMensagem);
	}
	void LimpaMensagem()
	{
		novaMensagem = string.Empty;
		
	}
	void Controle(string comando)
	{
		string[] comandoArray = comando.Split ('!');
		if(comandoArray[0]=="F")
		{
			AplicaForca(comandoArray);
		}
	}
	void AplicaForca(string[] comandoArray)
	{
		// Field 3 carries the force, so "F!a!b!2.5!" sets forca to 2.5. An F reply with fewer than
		// four fields throws here.
		offspring.forca = float.Parse (comandoArray [3]);
	}
	void OnApplicationQuit()
	{
		// Exceptions from disconnecting are discarded so that quitting continues.
		try{
		test.fnDisconnect ();
		}catch{}
	}
}
