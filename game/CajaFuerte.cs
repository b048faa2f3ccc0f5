/*
 * Interactive object script: Lanzar runs its action directly when PrefNecesario is empty, and Usar
 * runs the same action when the item name stored in PlayerPrefs USAR equals PrefNecesario. The
 * action can hand over an item through the static Inventario fields, toggle up to six objects,
 * show text through Texto, play a sound on the object named SONIDO, and start a move and/or
 * rotation of Target. FixedUpdate plays that tween over duracion seconds and, if scritp is set,
 * then removes this component so the object cannot be used again.
 */
using UnityEngine;

[System.Serializable]
public class CajaFuerte : MonoBehaviour {
	public bool DestruirObjeto;
	public string PrefNecesario = "";
	public string textoUsarIngles = "";
	public string textoUsarEspanol = "";
	public GameObject Activar1;
	public GameObject Activar2;
	public GameObject Activar3;
	public GameObject Desactivar1;
	public GameObject Desactivar2;
	public GameObject Desactivar3;
	public bool texto;
	public string textEsp1= "";
	public string textEsp2= "";
	public string textEsp3= "";
	public string textIngles1= "";
	public string textIngles2= "";
	public string textIngles3= "";
	public bool Recoger;
	public GameObject Objeto;
	public bool sonar;
	public AudioClip sonido;
	public AudioClip sonidosinPref;
	private GameObject son;
	public GameObject Target;
	public float duracion;
	public bool mover;
	public Vector3 posicion;
	public bool rotar;
	public Vector3 rotacion;
	private Quaternion rot;
	public bool scritp;
	public bool Colider;
	public bool Destruir;
	private float startTime;
	private float counter;
	private bool activo;
	private Vector3 posIni;
	private Quaternion rotIni;
	private GameObject obj;
	
	public virtual void Start(){
		// The Accion tag is set in code when the object starts; FixedUpdate sets the object back
		// to Untagged when the component retires.
		gameObject.tag = "Accion";
	}
	
	public virtual void Lanzar(){
		if (PrefNecesario == string.Empty){
			// activo is cleared first so that an action without a move or rotation does not keep
			// the tween running from an earlier use.
			activo = false;
			if(Recoger == true){
				Inventario.objeto = Objeto;
				Inventario.recoger = true;
			}
			if(Activar1 != null)
				Activar1.SetActive(true);
			if(Activar2 != null)
				Activar2.SetActive(true);
			if(Activar3 != null)
				Activar3.SetActive(true);
			if(Desactivar1 != null)
				Desactivar1.SetActive(false);
			if(Desactivar2 != null)
				Desactivar2.SetActive(false);
			if(Desactivar3 != null)
				Desactivar3.SetActive(false);
			if(sonar == true){
				// SONIDO is looked up on each use and must exist and have an AudioSource.
				son = GameObject.Find("SONIDO");
				son.GetComponent<AudioSource>().PlayOneShot(sonido);
			}
			if(texto == true){
				// Texto.counter is reset each time text is set.
				Texto.counter = 0;
				if(PlayerPrefs.HasKey("Ingles")){
					if(textIngles1 != string.Empty){
						Texto.text = textIngles1;
					}
					if(textIngles2 != string.Empty){
						Texto.text = textIngles1 + "\n" + textIngles2;
					}
					if(textIngles3 != string.Empty){
						Texto.text = textIngles1 + "\n" + textIngles2 + "\n" + textIngles3;
					}
				}
				
				if(!PlayerPrefs.HasKey("Ingles")){
					if(textEsp1 != string.Empty){
						Texto.text = textEsp1;
					}
					if(textEsp2 != string.Empty){
						Texto.text = textEsp1 + "\n" + textEsp2;
					}
					if(textEsp3 != string.Empty){
						Texto.text = textEsp1 + "\n" + textEsp2 + "\n" + textEsp3;
					}
				}
			}
			if(mover == true || rotar == true){
				if(Target == null)
					Target = transform.gameObject;
				if(Colider == true)
					gameObject.GetComponent<Collider>().enabled = false;
				// Start pose and time are captured here because FixedUpdate interpolates from
				// them, not from the current transform.
				posIni = Target.transform.localPosition;
				rotIni = Target.transform.localRotation;
				startTime = Time.time;
				activo = true;
			}
			if(Destruir == true)
				Destroy(gameObject);
		}
		else{
			// When an item is needed, Lanzar only gives the hint text and the sonidosinPref sound;
			// nothing else changes.
			if(texto == true){
				Texto.counter = 0;
				if(PlayerPrefs.HasKey("Ingles")){
					if(textIngles1 != string.Empty){
						Texto.text = textIngles1;
					}
					if(textIngles2 != string.Empty){
						Texto.text = textIngles1 + "\n" + textIngles2;
					}
					if(textIngles3 != string.Empty){
						Texto.text = textIngles1 + "\n" + textIngles2 + "\n" + textIngles3;
					}
				}
				
				if(!PlayerPrefs.HasKey("Ingles")){
					if(textEsp1 != string.Empty){
						Texto.text = textEsp1;
					}
					if(textEsp2 != string.Empty){
						Texto.text = textEsp1 + "\n" + textEsp2;
					}
					if(textEsp3 != string.Empty){
						Texto.text = textEsp1 + "\n" + textEsp2 + "\n" + textEsp3;
					}
				}
			}
			if(sonar == true){
				son = GameObject.Find("SONIDO");
				son.GetComponent<AudioSource>().PlayOneShot(sonidosinPref);
			}
		}
	}
	
	public virtual void Usar(){
		// An empty USAR never matches here, because Lanzar has already handled objects that need
		// no item.
		if(PlayerPrefs.GetString("USAR") == PrefNecesario){
			if(DestruirObjeto == true){
				// The held item is found by its object name, so that object must be active and
				// named exactly like PrefNecesario.
				obj = GameObject.Find(PrefNecesario);
				Destroy(obj.gameObject);
			}
			activo = false;
			if(Recoger == true){
				Inventario.objeto = Objeto;
				Inventario.recoger = true;
			}
			if(Activar1 != null){
				print(Activar1.name);
				Activar1.SetActive(true);}
			if(Activar2 != null){
				print(Activar2.name);
				Activar2.SetActive(true);}
			if(Activar3 != null){
				print(Activar3.name);
				Activar3.SetActive(true);}
			if(Desactivar1 != null){
				print(Desactivar1.name);
				Desactivar1.SetActive(false);}
			if(Desactivar2 != null){
				print(Desactivar2.name);
				Desactivar2.SetActive(false);}
			if(Desactivar3 != null){
				print(Desactivar3.name);
				Desactivar3.SetActive(false);}
			if(texto == true){
				Texto.counter = 0;
				if(PlayerPrefs.HasKey("Ingles"))
					Texto.text = string.Empty + textoUsarIngles;
				else
					Texto.text = string.Empty + textoUsarEspanol;
			}
			if(sonar == true){
				son = GameObject.Find("SONIDO");
				son.GetComponent<AudioSource>().PlayOneShot(sonido);
			}
			if(mover == true || rotar == true){
				if(Target == null)
					Target = transform.gameObject;
				if(Colider == true)
					gameObject.GetComponent<Collider>().enabled = false;
				posIni = Target.transform.localPosition;
				rotIni = Target.transform.localRotation;
				startTime = Time.time;
				activo = true;
			}
			if(Destruir == true)
				Destroy(gameObject);
		}
		else {
			Texto.counter = 0;
			// The else belongs to the Ingles check, so a wrong item gives the English or Spanish
			// message, and an empty USAR only resets the counter.
			if(PlayerPrefs.GetString("USAR") != string.Empty)
				if(PlayerPrefs.HasKey("Ingles"))
					Texto.text = "I think that will not work...";
			else
				Texto.text = "Creo que eso no funcionará...";
		}
	}
	
	public virtual void FixedUpdate(){
		// counter only grows while activo, so an action without movement never reaches this
		// removal.
		if(counter > duracion && scritp == true){
			gameObject.tag = "Untagged";
			Destroy(this);
		}
		if(activo == true){
			counter += Time.deltaTime;
			if(mover == true)
				Target.transform.localPosition = Vector3.Lerp(posIni, posicion, (Time.time - startTime) / duracion);
			if(rotar == true){
				Quaternion endRot= Quaternion.Euler (rotacion);
				Target.transform.localRotation = Quaternion.Slerp(rotIni, endRot, (Time.time - startTime) / duracion);
			}
		}
	}
}
