/*
 * Drives a configurable interactive scene object whose inspector flags pick which effects fire:
 * toggling other objects, showing bilingual text, playing sounds, recolouring, animating, handing
 * an item to the inventory, or moving and rotating a target. The effects fire through three entry
 * points. Lanzar runs the full set when no item is required and only a hint otherwise. Usar runs
 * its set only when the PlayerPrefs "USAR" string equals PrefNecesario. Hack runs the same set
 * with no item check. Each records a "name+Activo" key, so on the next load Start sets
 * counterForce, Update waits about a second, and AutoInicio replays the effects. Any path that
 * sets activo hands the motion to FixedUpdate, which also drives the look glow, the movement sound
 * and the light-switch timers.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Accion : MonoBehaviour
{
	public float maximo;

	public float velocidad;

	/// <summary>
	/// Loop index reused by both emission loops in FixedUpdate.
	/// </summary>
	public int z;

	/// <summary>
	/// Filled in Start from the Renderer; its length bounds the glow loops, and an empty array
	/// switches the glow off.
	/// </summary>
	public Material[] materials;

	/// <summary>
	/// Seconds since the last Mirado call; the glow ends once this reaches 0.10.
	/// </summary>
	public float counterbrillar;

	public bool brillar = true;

	/// <summary>
	/// Gates AutoInicio, so with this false a saved activation is not replayed on load.
	/// </summary>
	public bool AUTO = true;

	public AudioClip sonidoMovimiento;

	public float speed;

	/// <summary>
	/// Enables the light-switch behaviour in Lanzar and FixedUpdate, which then needs Player, Luz,
	/// sonidoApagada and Demonio assigned.
	/// </summary>
	public bool pulsador;

	public GameObject Player;

	public GameObject Luz;

	public GameObject sonidoApagada;

	/// <summary>
	/// Seconds the light may stay on before FixedUpdate switches it off again.
	/// </summary>
	public float tiempoLuz;

	/// <summary>
	/// Seconds of darkness after which switching the light back on activates Demonio.
	/// </summary>
	public float tiempoLuzApagada;

	public float counterLuz;

	public float counterLuzApagada;

	public Color encendido;

	public Color apagado;

	public GameObject Demonio;

	public bool DestruirObjeto = false;

	/// <summary>
	/// Name of the item this object needs: Usar compares it with PlayerPrefs "USAR", DestruirObjeto
	/// finds a GameObject by it, and an empty value makes Lanzar run its full effect set.
	/// </summary>
	public string PrefNecesario = String.Empty;

	public bool textoUsar = false;

	public string textoUsarIngles = String.Empty;

	public string textoUsarEspanol = String.Empty;

	/// <summary>
	/// Up to three objects switched on, and below three switched off, by every effect path;
	/// unassigned slots are skipped.
	/// </summary>
	public GameObject Activar1;

	public GameObject Activar2;

	public GameObject Activar3;

	public GameObject Desactivar1;

	public GameObject Desactivar2;

	public GameObject Desactivar3;

	/// <summary>
	/// Like texto, but appends a space, the PlayerPrefs "Codigo" string and a full stop to the last
	/// line.
	/// </summary>
	public bool textoClave = false;

	public bool texto = false;

	public string textEsp1 = String.Empty;

	public string textEsp2 = String.Empty;

	public string textEsp3 = String.Empty;

	public string textIngles1 = String.Empty;

	public string textIngles2 = String.Empty;

	public string textIngles3 = String.Empty;

	/// <summary>
	/// Hands Objeto to the static Inventario fields; Lanzar also saves it as collected.
	/// </summary>
	public bool Recoger = false;

	public GameObject Objeto;

	public bool sonar = false;

	public AudioClip sonido;

	public AudioClip sonidosinPref;

	public AudioClip sonidoRecoger;

	public AudioClip sonidoUsar;

	/// <summary>
	/// Looked up by the name "SONIDO" before each sound, so the scene needs an object of that name
	/// with an AudioSource.
	/// </summary>
	private GameObject son;

	/// <summary>
	/// color is applied by Lanzar, colorUsar by Hack, Usar and AutoInicio, both with the r, g, b, a
	/// values below.
	/// </summary>
	public bool color = false;

	public bool colorUsar = false;

	public float r;

	public float g;

	public float b;

	public float a;

	/// <summary>
	/// Animar is played by Lanzar and AutoInicio, AnimarUsar by Hack, Usar and AutoInicio; both use
	/// animacion when it is not empty.
	/// </summary>
	public GameObject Animar;

	public GameObject AnimarUsar;

	public string animacion = String.Empty;

	public GameObject Target;

	/// <summary>
	/// Seconds for the move or rotation, the delay before quitarScript removes this component, and
	/// the time after which scritp disables the collider.
	/// </summary>
	public float duracion;

	public bool mover = false;

	public Vector3 posicion;

	public bool rotar = false;

	public Vector3 rotacion;

	private Quaternion rot;

	public bool quitarScript = false;

	/// <summary>
	/// Sets activo on use, so counter runs and FixedUpdate disables the collider once counter
	/// passes duracion.
	/// </summary>
	public bool scritp = false;

	/// <summary>
	/// Colider untags this object and disables its collider in Lanzar; ColiderUsar does so in the
	/// other paths, but only when mover or rotar is set.
	/// </summary>
	public bool Colider = false;

	public bool ColiderUsar = false;

	public bool Destruir = false;

	/// <summary>
	/// When assigned, Lanzar plays its door-closing clip, stores "Cap2" and loads the "Menu" scene
	/// about 6.5 seconds later.
	/// </summary>
	public GameObject Ascensor;

	public AudioClip sonido2;

	/// <summary>
	/// Time.time when motion began; FixedUpdate measures progress from it.
	/// </summary>
	private float startTime;

	/// <summary>
	/// Seconds accumulated while activo is true; it is not reset here, so it counts across repeated
	/// uses.
	/// </summary>
	private float counter;

	/// <summary>
	/// True while FixedUpdate should move or rotate Target and advance counter.
	/// </summary>
	private bool activo = false;

	/// <summary>
	/// posIni and rotIni keep Target's local pose at the moment of use, as the start of the
	/// interpolation.
	/// </summary>
	private Vector3 posIni;

	private Quaternion rotIni;

	private GameObject obj;

	private Color emisivo;

	/// <summary>
	/// counterForce and counterF give the one-second delay between Start finding a saved activation
	/// and AutoInicio running.
	/// </summary>
	public bool counterForce = false;

	public float counterF;

	public bool brillando = false;

	/// <summary>
	/// Adds frame time to counterF while counterForce is set; once it passes one second both reset
	/// and AutoInicio starts, so the replay runs once per load.
	/// </summary>
	public void Update()
	{
		if (counterForce == true)
			counterF = counterF + Time.deltaTime;
		if (counterF > 1)
		{
			counterForce = false;
			counterF = 0f;
			StartCoroutine(AutoInicio());
		}
	}

	/// <summary>
	/// Prints one message, waits one second and prints another; it changes no state.
	/// </summary>
	public IEnumerator Auto()
	{
		print("esto si funciona1");
		yield return new WaitForSeconds(1f);
		print("esto si funciona2");
	}

	public void Start()
	{
		// Paths that disable the collider set the tag to "Untagged" again.
		this.gameObject.tag = "Accion";
		if (this.GetComponent<Renderer>() != null)
			materials = this.GetComponent<Renderer>().materials;
		brillar = true;
		// Lanzar saves "name+Recogido" when an item is picked up, so a collectable with Objeto set
		// removes itself on reload.
		if (Objeto != null && PlayerPrefs.HasKey(this.gameObject.name + "Recogido"))
			Destroy(this.gameObject);
		// A saved activation is replayed unless a "Reset" key exists.
		if (PlayerPrefs.HasKey(this.gameObject.name + "Activo") && !PlayerPrefs.HasKey("Reset"))
			counterForce = true;
	}

	/// <summary>
	/// Runs the same effects as the matching branch of Usar, without checking which item is
	/// selected.
	/// </summary>
	public void Hack()
	{
		PlayerPrefs.SetInt(this.gameObject.name + "Activo", 1);
		if (DestruirObjeto == true)
		{
			// Destroys the object named by PrefNecesario and deletes its "Recogido" and plain
			// keys, so it is gone from scene and save data.
			obj = GameObject.Find(PrefNecesario);
			if (obj != null)
			{
				PlayerPrefs.DeleteKey(PrefNecesario + "Recogido");
				PlayerPrefs.DeleteKey(PrefNecesario);
				Destroy(obj.gameObject);
			}
		}
		// Cleared first so motion stops unless the mover, rotar or scritp steps below set it
		// again.
		activo = false;
		if (Recoger == true)
		{
			Inventario.objeto = Objeto;
			Inventario.recoger = true;
		}
		if (Activar1 != null)
		{
			print(Activar1.name);
			Activar1.SetActive(true);
		}
		if (Activar2 != null)
		{
			print(Activar2.name);
			Activar2.SetActive(true);
		}
		if (Activar3 != null)
		{
			print(Activar3.name);
			Activar3.SetActive(true);
		}
		if (Desactivar1 != null)
		{
			print(Desactivar1.name);
			Desactivar1.SetActive(false);
		}
		if (Desactivar2 != null)
		{
			print(Desactivar2.name);
			Desactivar2.SetActive(false);
		}
		if (Desactivar3 != null)
		{
			print(Desactivar3.name);
			Desactivar3.SetActive(false);
		}
		// Resetting Texto.counter restarts the display of Texto.text; the language comes from
		// whether an "Ingles" key exists.
		if (textoUsar == true)
		{
			Texto.counter = 0;
			if (PlayerPrefs.HasKey("Ingles"))
				Texto.text = (String.Empty + textoUsarIngles);
			else
				Texto.text = (String.Empty + textoUsarEspanol);
		}
		if (sonar == true)
		{
			son = GameObject.Find("SONIDO");
			son.GetComponent<AudioSource>().PlayOneShot(sonidoUsar);
		}
		// Captures the start pose and time; the interpolation itself happens in FixedUpdate.
		if (mover == true || rotar == true)
		{
			PlayerPrefs.SetInt(this.gameObject.name + "Activo", 1);
			if (Target == null)
				Target = this.transform.gameObject;
			if (ColiderUsar == true)
			{
				this.gameObject.tag = "Untagged";
				this.gameObject.GetComponent<Collider>().enabled = false;
			}
			posIni = Target.transform.localPosition;
			rotIni = Target.transform.localRotation;
			startTime = Time.time;
			activo = true;
		}
		// Object.Destroy takes effect after the current frame's update, so the steps below still
		// run.
		if (Destruir == true)
			Destroy(this.gameObject);
		if (scritp == true)
			activo = true;
		// Each channel is written separately; the net result is the material colour (r, g, b, a).
		if (colorUsar == true)
		{
			Color c = this.GetComponent<Renderer>().material.color;
			c.r = r;
			this.GetComponent<Renderer>().material.color = c;
			c = this.GetComponent<Renderer>().material.color;
			c.g = g;
			this.GetComponent<Renderer>().material.color = c;
			c = this.GetComponent<Renderer>().material.color;
			c.b = b;
			this.GetComponent<Renderer>().material.color = c;
			c = this.GetComponent<Renderer>().material.color;
			c.a = a;
			this.GetComponent<Renderer>().material.color = c;
		}
		if (AnimarUsar != null)
		{
			print("animado");
			if (animacion != String.Empty)
				AnimarUsar.GetComponent<Animation>().Play(animacion);
			else
				AnimarUsar.GetComponent<Animation>().Play();
		}
	}

	/// <summary>
	/// Coroutine with two branches: with PrefNecesario empty it applies every configured effect,
	/// otherwise it shows the text and plays sonidosinPref.
	/// </summary>
	public IEnumerator Lanzar()
	{
		// Two waits, 1.5 s between the sounds and 5 s before loading "Menu", give the door and
		// sound time to play.
		if (Ascensor != null)
		{
			PlayerPrefs.SetInt("Cap2", 1);
			this.GetComponent<Collider>().enabled = false;
			Ascensor.GetComponent<Animation>().Play("PuertasCerrar");
			this.GetComponent<AudioSource>().PlayOneShot(sonido);
			yield return new WaitForSeconds(1.5f);
			this.GetComponent<AudioSource>().PlayOneShot(sonido2);
			yield return new WaitForSeconds(5f);
			Application.LoadLevel("Menu");
		}
		if (PrefNecesario == String.Empty)
		{
			// Each use toggles Luz and plays this object's AudioSource; FixedUpdate then times how
			// long it stays on or off.
			if (pulsador == true && Player.active)
			{
				if (Luz.active)
				{
					this.GetComponent<AudioSource>().Play();
					Luz.SetActive(false);
				}
				else
				{
					this.GetComponent<AudioSource>().Play();
					Luz.SetActive(true);
				}
			}
			activo = false;
			// Saves this object's name and Objeto's name as collected; Objeto must be assigned
			// here.
			if (Recoger == true)
			{
				PlayerPrefs.SetInt(this.gameObject.name + "Recogido", 1);
				Inventario.objeto = Objeto;
				PlayerPrefs.SetInt(Objeto.name + "Recogido", 1);
				Inventario.recoger = true;
				son = GameObject.Find("SONIDO");
				son.GetComponent<AudioSource>().PlayOneShot(sonidoRecoger);
			}
			if (Activar1 != null)
				Activar1.SetActive(true);
			if (Activar2 != null)
				Activar2.SetActive(true);
			if (Activar3 != null)
				Activar3.SetActive(true);
			if (Desactivar1 != null)
				Desactivar1.SetActive(false);
			if (Desactivar2 != null)
				Desactivar2.SetActive(false);
			if (Desactivar3 != null)
				Desactivar3.SetActive(false);
			if (sonar == true)
			{
				son = GameObject.Find("SONIDO");
				son.GetComponent<AudioSource>().PlayOneShot(sonido);
			}
			// Each later non-empty line rewrites the text with the earlier ones joined by
			// newlines: textEsp1 "A", textEsp2 "B" and an empty textEsp3 give "A\nB".
			if (texto == true)
			{
				Texto.counter = 0;
				if (PlayerPrefs.HasKey("Ingles"))
				{
					if (textIngles1 != String.Empty)
						Texto.text = textIngles1;
					if (textIngles2 != String.Empty)
						Texto.text = textIngles1 + "\n" + textIngles2;
					if (textIngles3 != String.Empty)
						Texto.text = textIngles1 + "\n" + textIngles2 + "\n" + textIngles3;
				}
				if (!PlayerPrefs.HasKey("Ingles"))
				{
					if (textEsp1 != String.Empty)
						Texto.text = textEsp1;
					if (textEsp2 != String.Empty)
						Texto.text = textEsp1 + "\n" + textEsp2;
					if (textEsp3 != String.Empty)
						Texto.text = textEsp1 + "\n" + textEsp2 + "\n" + textEsp3;
				}
			}
			// With textIngles1 "The code is" and a stored Codigo of "X", the text becomes "The
			// code is X.".
			if (textoClave == true)
			{
				Texto.counter = 0;
				if (PlayerPrefs.HasKey("Ingles"))
				{
					if (textIngles1 != String.Empty)
					{
						Texto.text = textIngles1 + " " + PlayerPrefs.GetString("Codigo") + ".";
						print(PlayerPrefs.GetString("Codigo"));
					}
					if (textIngles2 != String.Empty)
					{
						Texto.text = textIngles1 + "\n" + textIngles2 + " " + PlayerPrefs.GetString("Codigo") + ".";
						print(PlayerPrefs.GetString("Codigo"));
					}
					if (textIngles3 != String.Empty)
					{
						Texto.text = textIngles1 + "\n" + textIngles2 + "\n" + textIngles3 + " " + PlayerPrefs.GetString("Codigo") + ".";
						print(PlayerPrefs.GetString("Codigo"));
					}
				}
				if (!PlayerPrefs.HasKey("Ingles"))
				{
					if (textEsp1 != String.Empty)
					{
						Texto.text = textEsp1 + " " + PlayerPrefs.GetString("Codigo") + ".";
						print(PlayerPrefs.GetString("Codigo"));
					}
					if (textEsp2 != String.Empty)
					{
						Texto.text = textEsp1 + "\n" + textEsp2 + " " + PlayerPrefs.GetString("Codigo") + ".";
						print(PlayerPrefs.GetString("Codigo"));
					}
					if (textEsp3 != String.Empty)
					{
						Texto.text = textEsp1 + "\n" + textEsp2 + "\n" + textEsp3 + " " + PlayerPrefs.GetString("Codigo") + ".";
						print(PlayerPrefs.GetString("Codigo"));
					}
				}
			}
			if (mover == true || rotar == true)
			{
				PlayerPrefs.SetInt(this.gameObject.name + "Activo", 1);
				if (Target == null)
					Target = this.transform.gameObject;
				posIni = Target.transform.localPosition;
				rotIni = Target.transform.localRotation;
				startTime = Time.time;
				activo = true;
			}
			if (Colider == true)
			{
				this.gameObject.tag = "Untagged";
				this.gameObject.GetComponent<Collider>().enabled = false;
			}
			// The wait delays every step below by duracion seconds; Destroy(this) then removes
			// only this component, not the GameObject.
			if (quitarScript == true && duracion != 0)
			{
				yield return new WaitForSeconds(duracion);
				this.gameObject.tag = "Untagged";
				Destroy(this);
			}
			if (Destruir == true)
				Destroy(this.gameObject);
			if (color == true)
			{
				Color c = this.GetComponent<Renderer>().material.color;
				c.r = r;
				this.GetComponent<Renderer>().material.color = c;
				c = this.GetComponent<Renderer>().material.color;
				c.g = g;
				this.GetComponent<Renderer>().material.color = c;
				c = this.GetComponent<Renderer>().material.color;
				c.b = b;
				this.GetComponent<Renderer>().material.color = c;
				c = this.GetComponent<Renderer>().material.color;
				c.a = a;
				this.GetComponent<Renderer>().material.color = c;
			}
			if (Animar != null)
			{
				print(Animar);
				if (animacion != String.Empty)
					Animar.GetComponent<Animation>().Play(animacion);
				else
					Animar.GetComponent<Animation>().Play();
			}
		}
		else
		{
			if (texto == true)
			{
				Texto.counter = 0;
				if (PlayerPrefs.HasKey("Ingles"))
				{
					if (textIngles1 != String.Empty)
						Texto.text = textIngles1;
					if (textIngles2 != String.Empty)
						Texto.text = textIngles1 + "\n" + textIngles2;
					if (textIngles3 != String.Empty)
						Texto.text = textIngles1 + "\n" + textIngles2 + "\n" + textIngles3;
				}
				if (!PlayerPrefs.HasKey("Ingles"))
				{
					if (textEsp1 != String.Empty)
						Texto.text = textEsp1;
					if (textEsp2 != String.Empty)
						Texto.text = textEsp1 + "\n" + textEsp2;
					if (textEsp3 != String.Empty)
						Texto.text = textEsp1 + "\n" + textEsp2 + "\n" + textEsp3;
				}
			}
			if (sonar == true)
			{
				son = GameObject.Find("SONIDO");
				son.GetComponent<AudioSource>().PlayOneShot(sonidosinPref);
			}
		}
	}

	/// <summary>
	/// PlayerPrefs.GetString returns an empty string when "USAR" is missing, so an empty
	/// PrefNecesario matches with nothing selected.
	/// </summary>
	public void Usar()
	{
		if (PlayerPrefs.GetString("USAR") == PrefNecesario)
		{
			PlayerPrefs.SetInt(this.gameObject.name + "Activo", 1);
			if (DestruirObjeto == true)
			{
				obj = GameObject.Find(PrefNecesario);
				if (obj != null)
				{
					PlayerPrefs.DeleteKey(PrefNecesario + "Recogido");
					PlayerPrefs.DeleteKey(PrefNecesario);
					Destroy(obj.gameObject);
				}
			}
			activo = false;
			if (Recoger == true)
			{
				Inventario.objeto = Objeto;
				Inventario.recoger = true;
			}
			if (Activar1 != null)
			{
				print(Activar1.name);
				Activar1.SetActive(true);
			}
			if (Activar2 != null)
			{
				print(Activar2.name);
				Activar2.SetActive(true);
			}
			if (Activar3 != null)
			{
				print(Activar3.name);
				Activar3.SetActive(true);
			}
			if (Desactivar1 != null)
			{
				print(Desactivar1.name);
				Desactivar1.SetActive(false);
			}
			if (Desactivar2 != null)
			{
				print(Desactivar2.name);
				Desactivar2.SetActive(false);
			}
			if (Desactivar3 != null)
			{
				print(Desactivar3.name);
				Desactivar3.SetActive(false);
			}
			if (textoUsar == true)
			{
				Texto.counter = 0;
				if (PlayerPrefs.HasKey("Ingles"))
					Texto.text = (String.Empty + textoUsarIngles);
				else
					Texto.text = (String.Empty + textoUsarEspanol);
			}
			if (sonar == true)
			{
				son = GameObject.Find("SONIDO");
				son.GetComponent<AudioSource>().PlayOneShot(sonidoUsar);
			}
			if (mover == true || rotar == true)
			{
				if (Target == null)
					Target = this.transform.gameObject;
				if (ColiderUsar == true)
				{
					this.gameObject.tag = "Untagged";
					this.gameObject.GetComponent<Collider>().enabled = false;
				}
				posIni = Target.transform.localPosition;
				rotIni = Target.transform.localRotation;
				startTime = Time.time;
				activo = true;
			}
			if (Destruir == true)
				Destroy(this.gameObject);
			if (scritp == true)
				activo = true;
			if (colorUsar == true)
			{
				Color c = this.GetComponent<Renderer>().material.color;
				c.r = r;
				this.GetComponent<Renderer>().material.color = c;
				c = this.GetComponent<Renderer>().material.color;
				c.g = g;
				this.GetComponent<Renderer>().material.color = c;
				c = this.GetComponent<Renderer>().material.color;
				c.b = b;
				this.GetComponent<Renderer>().material.color = c;
				c = this.GetComponent<Renderer>().material.color;
				c.a = a;
				this.GetComponent<Renderer>().material.color = c;
			}
			if (AnimarUsar != null)
			{
				print("animado");
				if (animacion != String.Empty)
					AnimarUsar.GetComponent<Animation>().Play(animacion);
				else
					AnimarUsar.GetComponent<Animation>().Play();
			}
		}
		else
		{
			// The refusal text appears only when some item is selected; with nothing selected the
			// counter still resets.
			Texto.counter = 0;
			if (PlayerPrefs.GetString("USAR") != String.Empty)
			{
				if (PlayerPrefs.HasKey("Ingles"))
					Texto.text = "I think that will not work...";
				else
					Texto.text = "Creo que eso no funcionará...";
			}
		}
	}

	/// <summary>
	/// Replays the use effects after a reload; unlike Usar it deletes no PlayerPrefs keys and plays
	/// both Animar and AnimarUsar.
	/// </summary>
	public IEnumerator AutoInicio()
	{
		if (AUTO == true)
		{
			if (DestruirObjeto == true)
			{
				obj = GameObject.Find(PrefNecesario);
				if (obj != null)
				{
					print(obj.name);
					print("objeto destruido");
					Destroy(obj.gameObject);
				}
			}
			if (Recoger == true)
			{
				Inventario.objeto = Objeto;
				Inventario.recoger = true;
			}
			if (Activar1 != null)
				Activar1.SetActive(true);
			if (Activar2 != null)
				Activar2.SetActive(true);
			if (Activar3 != null)
				Activar3.SetActive(true);
			if (Desactivar1 != null)
				Desactivar1.SetActive(false);
			if (Desactivar2 != null)
				Desactivar2.SetActive(false);
			if (Desactivar3 != null)
				Desactivar3.SetActive(false);
			if (textoUsar == true)
			{
				Texto.counter = 0;
				if (PlayerPrefs.HasKey("Ingles"))
					Texto.text = (String.Empty + textoUsarIngles);
				else
					Texto.text = (String.Empty + textoUsarEspanol);
			}
			if (sonar == true)
			{
				son = GameObject.Find("SONIDO");
				son.GetComponent<AudioSource>().PlayOneShot(sonidoUsar);
			}
			if (mover == true || rotar == true)
			{
				if (Target == null)
					Target = this.transform.gameObject;
				if (ColiderUsar == true)
				{
					this.gameObject.tag = "Untagged";
					this.gameObject.GetComponent<Collider>().enabled = false;
				}
				posIni = Target.transform.localPosition;
				rotIni = Target.transform.localRotation;
				startTime = Time.time;
				activo = true;
			}
			if (Destruir == true)
				Destroy(this.gameObject);
			if (scritp == true)
				activo = true;
			if (colorUsar == true)
			{
				Color c = this.GetComponent<Renderer>().material.color;
				c.r = r;
				this.GetComponent<Renderer>().material.color = c;
				c = this.GetComponent<Renderer>().material.color;
				c.g = g;
				this.GetComponent<Renderer>().material.color = c;
				c = this.GetComponent<Renderer>().material.color;
				c.b = b;
				this.GetComponent<Renderer>().material.color = c;
				c = this.GetComponent<Renderer>().material.color;
				c.a = a;
				this.GetComponent<Renderer>().material.color = c;
			}
			if (Animar != null)
			{
				if (this.gameObject.name == "Estatua")
					print("2");
				if (animacion != String.Empty)
					Animar.GetComponent<Animation>().Play(animacion);
				else
					Animar.GetComponent<Animation>().Play();
			}
			if (AnimarUsar != null)
			{
				if (animacion != String.Empty)
				{
					// On the object named "Estatua", "Trampilla Sotano" is played before
					// animacion.
					if (this.gameObject.name == "Estatua")
						AnimarUsar.GetComponent<Animation>().Play("Trampilla Sotano");
					AnimarUsar.GetComponent<Animation>().Play(animacion);
				}
				if (animacion == String.Empty)
				{
					// On "Estatua" with no clip name, the default animation is started, and after
					// a 0.1 s wait the shared call below starts it again.
					if (this.gameObject.name == "Estatua")
					{
						print("4");
						AnimarUsar.GetComponent<Animation>().Play();
						print("6");
						yield return new WaitForSeconds(0.1f);
						print("5");
					}
					AnimarUsar.GetComponent<Animation>().Play();
				}
			}
		}
	}

	/// <summary>
	/// Each call restarts the 0.1-second glow window checked in FixedUpdate.
	/// </summary>
	public void Mirado()
	{
		brillando = true;
		counterbrillar = 0;
	}

	public void FixedUpdate()
	{
		if (brillando == true && materials.Length >= 1)
		{
			counterbrillar = counterbrillar + Time.deltaTime;
			// PingPong makes the emission bounce between 0 and 0.007: at Time.time 0.5 the input
			// is 0.01, giving 0.007 - 0.003 = 0.004.
			float emission = Mathf.PingPong((Time.time * 0.02f), 0.0070f);
			emisivo = (Color.white * Mathf.LinearToGammaSpace(emission));
			z = 0;
			while (z < materials.Length)
			{
				this.GetComponent<Renderer>().materials[z].SetColor("_EmissionColor", emisivo);
				this.GetComponent<Renderer>().materials[z].EnableKeyword("_EMISSION");
				z++;
			}
			// Once 0.10 s have passed, emission is set to black and brillando cleared, ending the
			// glow.
			if (!(counterbrillar < 0.10f))
			{
				brillando = false;
				emisivo = (Color.white * Mathf.LinearToGammaSpace(0f));
				z = 0;
				while (z < materials.Length)
				{
					this.GetComponent<Renderer>().materials[z].SetColor("_EmissionColor", emisivo);
					this.GetComponent<Renderer>().materials[z].EnableKeyword("_EMISSION");
					z++;
				}
			}
		}
		// Needs a Rigidbody and an AudioSource; the clip plays above 0.5 units per second unless
		// that source is already playing.
		if (sonidoMovimiento != null)
		{
			speed = this.GetComponent<Rigidbody>().velocity.magnitude;
			if (!(speed <= 0.5f) && !this.GetComponent<AudioSource>().isPlaying)
				this.GetComponent<AudioSource>().PlayOneShot(sonidoMovimiento);
		}
		if (pulsador == true && Player.active)
		{
			// While lit, the darkness timer resets only if it has not reached tiempoLuzApagada, so
			// a long dark spell stays recorded.
			if (Luz.active)
			{
				counterLuz = counterLuz + Time.deltaTime;
				sonidoApagada.SetActive(false);
				this.GetComponent<Renderer>().material.color = encendido;
				if (!(counterLuzApagada >= tiempoLuzApagada))
					counterLuzApagada = 0;
			}
			else
			{
				this.GetComponent<Renderer>().material.color = apagado;
				sonidoApagada.SetActive(true);
				counterLuzApagada = counterLuzApagada + Time.deltaTime;
				counterLuz = 0;
			}
			// With tiempoLuzApagada 5, six seconds dark keeps counterLuzApagada at 6, so switching
			// back on activates Demonio; three seconds dark resets it.
			if (!(counterLuzApagada < tiempoLuzApagada) && Luz.active)
				this.Demonio.SetActive(true);
			// After tiempoLuz seconds lit, the light switches itself off with the switch sound.
			if (!(counterLuz < tiempoLuz) && Luz.active)
			{
				this.GetComponent<AudioSource>().Play();
				Luz.SetActive(false);
			}
		}
		// counter only grows while activo, so the collider is disabled duracion seconds of
		// activity after a scritp use.
		if (!(counter <= duracion) && scritp == true)
		{
			this.gameObject.tag = "Untagged";
			this.gameObject.GetComponent<Collider>().enabled = false;
		}
		if (activo == true)
		{
			counter = counter + Time.deltaTime;
			// Lerp and Slerp clamp their fraction to 1: with duracion 2, one second in Target is
			// halfway and stays at the end pose after two.
			if (mover == true)
				Target.transform.localPosition = Vector3.Lerp(posIni, posicion, ((Time.time - startTime) / duracion));
			if (rotar == true)
			{
				Quaternion target = Quaternion.Euler(rotacion);
				Target.transform.localRotation = Quaternion.Slerp(rotIni, target, ((Time.time - startTime) / duracion));
			}
		}
	}
}
