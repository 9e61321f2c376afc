/*
 * The start: does the host's part. It builds in code the scene that a Unity scene file would hold (one
 * ragdoll, with the named script where it works), runs the frames with the keys of line i of standard
 * input in frame i, and then prints what the screen would show.
 * Use: exemplo <Script> <frames> [number]; number is Nirvana.forca or the force for RagdollJoint.Freeze.
 */
using System;
using System.Linq;
using UnityEngine;

public static class Exemplo {

	const string caminhoBraco = "Hips/Spine/Spine1/Spine2/LeftShoulder/LeftArm";

	public static void Main(string[] args){
		Monta(args[0], args.Length > 2 ? float.Parse(args[2]) : 0);
		for(int i=0; i<int.Parse(args[1]); i++){
			Motor.Quadro(Console.ReadLine() ?? "");
		}
		Motor.Encerra();
		foreach(GameObject g in Motor.cena){
			foreach(TextMesh t in g.GetComponents<TextMesh>())
				Console.WriteLine("Texto de " + g.name + " " + t.color + ":" + t.text);
		}
		Console.WriteLine("Rotulos: " + string.Join(" | ", GUI.rotulos));
		foreach(GameObject g in Motor.cena.Where(o => o.rigidbody != null)){
			Console.WriteLine(g.name + " posicao " + g.transform.localPosition + " angulos " + g.transform.localEulerAngles);
			foreach(Joint j in g.GetComponents<Joint>()){
				ConfigurableJoint c = j as ConfigurableJoint;
				Console.WriteLine("  " + j.GetType().Name + " ligada a " + (j.connectedBody == null ? "nada" : j.connectedBody.gameObject.name)
					+ (c == null ? "" : " movimento " + c.xMotion + "/" + c.yMotion + "/" + c.zMotion + " " + c.rotationDriveMode + " drive " + c.slerpDrive.mode
					+ " spring " + c.slerpDrive.positionSpring + " forca maxima " + c.slerpDrive.maximumForce + " damper " + c.slerpDrive.positionDamper));
			}
		}
	}

	// Every scene has one ragdoll: a root holding the bones, each a Rigidbody with a Joint connected to
	// its parent's.
	public static void Monta(string script, float numero){
		Motor.Reinicia();
		GameObject raiz = new GameObject("Boneco");
		Transform pai = raiz.transform;
		foreach(string nome in (caminhoBraco + "/LeftForeArm").Split('/')){
			GameObject osso = new GameObject(nome);
			osso.transform.parent = pai;
			osso.transform.localPosition = Vector3.up;
			osso.AddComponent<Rigidbody>();
			osso.AddComponent<Joint>().connectedBody = pai.rigidbody;
			pai = osso.transform;
		}
		GameObject braco = raiz.transform.Find(caminhoBraco).gameObject;
		if(script == "IA"){
			Agente agente = braco.AddComponent<Agente>();
			braco.AddComponent<Offspring>();
			agente.anteBraco = pai.gameObject;
			agente.anteBraco.AddComponent<Offspring2>();
			agente.display = new GameObject("Display");
			agente.display.transform.parent = raiz.transform;
			agente.display.AddComponent<TextMesh>();
			Motor.ComoPrefab(raiz);
			new GameObject("IA").AddComponent<IA>().individoBase = raiz;
			return;
		}
		switch((script == "controlador" || script == "InterfaceForca" ? raiz : braco).AddComponent(typeof(Agente).Assembly.GetType(script))){
			case Greenday greenday: greenday.importante = true; break;
			case Nirvana nirvana: nirvana.forca = numero; break;
			case InterfaceForca interfaceForca: interfaceForca.esqueleto = raiz.transform.Find("Hips").gameObject; break;
			case RagdollJoint ragdollJoint: ragdollJoint.Freeze(numero); break;
			case TesteCallContext testeCallContext: testeCallContext.enderecoTreinador = "127.0.0.1"; braco.AddComponent<Offspring>(); break;
		}
	}
}
