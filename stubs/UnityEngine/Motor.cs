/*
 * Stand-in for the Unity engine's host loop, input, GUI and log (the engine is the host program and
 * is not rebuilt). Each frame: Start on every component not yet started, again while Starts create new
 * ones; FixedUpdate and one physics step of 0.02 s; Update; OnGUI. OnApplicationQuit at the end.
 * Messages are found by name, also when private; an exception from one is logged and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Motor {
		public const float passo = 0.02f;
		public static List<GameObject> cena = new List<GameObject>();
		internal static HashSet<KeyCode> teclas = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> teclasAnteriores = new HashSet<KeyCode>();
		internal static Vector3? clique;
		static HashSet<Component> iniciados = new HashSet<Component>();

		public static void Reinicia(){
			cena.Clear();
			teclas.Clear();
		}
		// A prefab stays out of the scene: it is only there to be instantiated.
		public static void ComoPrefab(GameObject raiz){
			foreach(Transform filho in raiz.transform)
				ComoPrefab(filho.gameObject);
			cena.Remove(raiz);
		}
		// Runs one frame; the input holds the keys held in it (KeyCode names) and "x,y" for a click.
		public static void Quadro(string entrada){
			teclasAnteriores = teclas;
			teclas = new HashSet<KeyCode>();
			clique = null;
			foreach(string parte in entrada.Split(' ', StringSplitOptions.RemoveEmptyEntries)){
				string[] xy = parte.Split(',');
				if(xy.Length == 2)
					clique = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
				else
					teclas.Add(Enum.Parse<KeyCode>(parte));
			}
			List<MonoBehaviour> novos;
			while((novos = Scripts().Where(iniciados.Add).ToList()).Count > 0)
				novos.ForEach(s => Chama(s, "Start"));
			Envia("FixedUpdate");
			foreach(Rigidbody corpo in cena.SelectMany(g => g.GetComponents<Rigidbody>()))
				corpo.Move();
			Envia("Update");
			GUI.rotulos.Clear();
			Envia("OnGUI");
		}
		public static void Encerra(){
			Envia("OnApplicationQuit");
		}
		static List<MonoBehaviour> Scripts(){
			return cena.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
		}
		static void Envia(string mensagem){
			Scripts().ForEach(s => Chama(s, mensagem));
		}
		static void Chama(MonoBehaviour script, string mensagem){
			MethodInfo metodo = script.GetType().GetMethod(mensagem, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try {
				metodo?.Invoke(script, null);
			}
			catch(TargetInvocationException e){
				Debug.LogError(e.InnerException);
			}
		}
	}

	public enum KeyCode { T, Y, G, H, N, M, K, L, W, Space }

	public static class Input {
		public static bool GetKey(KeyCode key){ return Motor.teclas.Contains(key); }
		public static bool GetKeyDown(KeyCode key){ return GetKey(key) && !Motor.teclasAnteriores.Contains(key); }
	}

	public static class GUI {
		public static List<string> rotulos = new List<string>();

		public static void Label(Rect position, string text){ rotulos.Add(text); }
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue){
			if(Motor.clique is Vector3 c && c.x >= position.x && c.x <= position.x + position.width && c.y >= position.y && c.y <= position.y + position.height)
				return leftValue + (c.x - position.x) / position.width * (rightValue - leftValue);
			return value;
		}
	}

	public static class Debug {
		public static void Log(object message){ Console.WriteLine(message); }
		public static void LogError(object message){ Console.Error.WriteLine(message); }
	}
}
