/*
 * Stand-in for the Unity engine's object model (the engine is the host program and is not rebuilt):
 * objects, components, the transform hierarchy, bodies and joints, with only the members that the
 * scripts and the example call. A destroyed object compares equal to null, as in Unity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		bool destruido;

		public static bool operator ==(Object a, Object b){
			bool vivoA = (object)a != null && !a.destruido;
			bool vivoB = (object)b != null && !b.destruido;
			return vivoA && vivoB ? ReferenceEquals(a, b) : vivoA == vivoB;
		}
		public static bool operator !=(Object a, Object b){ return !(a == b); }

		/// <summary>
		/// Destroy acts at once here, while Unity waits until after the current frame's Update. A
		/// destroyed GameObject also stays in Motor.cena with its components.
		/// </summary>
		public static void Destroy(Object obj){
			obj.destruido = true;
			Component c = obj as Component;
			if((object)c != null)
				c.gameObject.componentes.Remove(c);
		}

		// Copies the whole hierarchy with its components, and points the copied fields that referred
		// inside the original at the matching part of the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			Dictionary<Object, Object> mapa = new Dictionary<Object, Object>();
			// The copy keeps the original's name, unlike Unity, which appends (Clone).
			Transform copia = Copia(((GameObject)original).transform, null, mapa);
			foreach(Component c in mapa.Values.OfType<Component>()){
				for(Type t = c.GetType(); t != typeof(Component); t = t.BaseType){
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)){
						Object novo;
						if(f.GetValue(c) is Object o && mapa.TryGetValue(o, out novo))
							f.SetValue(c, novo);
					}
				}
			}
			copia.position = position;
			copia.rotation = rotation;
			return copia.gameObject;
		}
		static Transform Copia(Transform original, Transform pai, Dictionary<Object, Object> mapa){
			GameObject g = new GameObject(original.gameObject.name);
			mapa[original.gameObject] = g;
			mapa[original] = g.transform;
			g.transform.parent = pai;
			g.transform.localPosition = original.localPosition;
			g.transform.localRotation = original.localRotation;
			foreach(Component c in original.gameObject.componentes.Skip(1)){
				Component novo = (Component)c.MemberwiseClone();
				novo.gameObject = g;
				g.componentes.Add(novo);
				mapa[c] = novo;
			}
			foreach(Transform filho in original)
				Copia(filho, g.transform, mapa);
			return g.transform;
		}
	}

	public class GameObject : Object {
		internal List<Component> componentes = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Motor.cena.Add(this);
		}
		public Component AddComponent(Type tipo){
			Component c = (Component)Activator.CreateInstance(tipo);
			c.gameObject = this;
			componentes.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T[] GetComponents<T>(){ return componentes.OfType<T>().ToArray(); }
		public T GetComponent<T>() where T : Component { return componentes.OfType<T>().FirstOrDefault(); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		public static void print(object message){ Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable {
		Transform pai;
		List<Transform> filhos = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return pai; }
			// Setting parent here keeps localPosition and localRotation unchanged, so the world
			// pose moves with the new parent. Unity's parent setter keeps the world position and
			// rotation instead.
			set {
				pai?.filhos.Remove(this);
				pai = value;
				value?.filhos.Add(this);
			}
		}
		public IEnumerator GetEnumerator(){ return filhos.GetEnumerator(); }
		public Transform GetChild(int indice){ return filhos[indice]; }
		public Transform FindChild(string nome){ return Find(nome); }
		public Transform Find(string caminho){
			Transform t = this;
			foreach(string nome in caminho.Split('/')){
				t = t.filhos.FirstOrDefault(f => f.gameObject.name == nome);
				if(t == null)
					return null;
			}
			return t;
		}
		public Vector3 position {
			get { return pai == null ? localPosition : pai.position + pai.rotation * localPosition; }
			set { localPosition = pai == null ? value : Quaternion.Inverse(pai.rotation) * (value - pai.position); }
		}
		public Quaternion rotation {
			get { return pai == null ? localRotation : pai.rotation * localRotation; }
			set { localRotation = pai == null ? value : Quaternion.Inverse(pai.rotation) * value; }
		}
		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	// Plain physics: unit mass and inertia, no gravity, drag, collisions or joint solving.
	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force){
			velocity = velocity + force * Fator(mode);
		}
		public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force){
			angularVelocity = angularVelocity + transform.rotation * torque * Fator(mode);
		}
		static float Fator(ForceMode modo){
			return modo == ForceMode.Force || modo == ForceMode.Acceleration ? Motor.passo : 1;
		}
		internal void Move(){
			if(isKinematic)
				return;
			if(velocity.magnitude > 0)
				transform.position = transform.position + velocity * Motor.passo;
			if(angularVelocity.magnitude > 0)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * Motor.passo * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public class Joint : Component {
		public Rigidbody connectedBody;
	}

	public enum ConfigurableJointMotion { Free, Locked }
	public enum RotationDriveMode { XYAndZ, Slerp }
	public enum JointDriveMode { None, Position }

	public struct JointDrive {
		public JointDriveMode mode;
		public float positionSpring;
		public float positionDamper;
		public float maximumForce;
	}

	public class ConfigurableJoint : Joint {
		public ConfigurableJointMotion xMotion, yMotion, zMotion;
		public RotationDriveMode rotationDriveMode;
		public JointDrive slerpDrive;
		public bool configuredInWorldSpace;
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}
}
