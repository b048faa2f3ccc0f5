/*
 * Runs a configurable bundle of scene effects. Start tags the object "Accion". Lanzar toggles
 * objects, plays a clip through "SONIDO", writes up to three lines to Texto.text in English or
 * Spanish depending on the "Ingles" key, starts a timed move and/or turn of Target, can remove its
 * own collider, script or object, and plays an animation. FixedUpdate fires Lanzar by itself once
 * the object has no children, and it also drives the move and turn.
 */
using UnityEngine;

[System.Serializable]
public class SiPref : MonoBehaviour {
	
	public bool DestruirObjeto;
	public string Pref = "";
	
    public bool textoUsar;
    public string textoUsarIngles = "";
    public string textoUsarEspanol = "";
	
	public GameObject Activar1;
    public GameObject Activar2;
    public GameObject Activar3;
    public GameObject Desactivar1;
    public GameObject Desactivar2;
    public GameObject Desactivar3;
    public bool texto;
    public string textEsp1 = "";
	public string textEsp2 = "";
	public string textEsp3 = "";
    public string textIngles1 = "";
	public string textIngles2 = "";
	public string textIngles3 = "";
    public bool Recoger;
    public GameObject Objeto;
    public bool sonar;
    public AudioClip sonido;
    GameObject son;
    public GameObject Animar;
    public string animacion = "";
	
    public GameObject Target; 
    public float duracion;
    public bool mover;
    public Vector3 posicion;
  	public bool rotar;
    public Vector3 rotacion;
    Quaternion rot = new Quaternion();
    public bool quitarScript;
    public bool scritp;
    public bool Colider;
    
    public bool Destruir;
    public bool IfChildren;
    public bool comprobar;
    private float startTime;
    private float counter;
    private bool activo;
    private Vector3 posIni;
    private Quaternion rotIni;
    GameObject obj;
    public virtual void Start () {
        gameObject.tag = "Accion";
    }

    public virtual void Lanzar () {
        activo = false;
        if (Activar1 != null) Activar1.SetActive (true);
        if (Activar2 != null) Activar2.SetActive (true);
        if (Activar3 != null) Activar3.SetActive (true);
        if (Desactivar1 != null) Desactivar1.SetActive (false);
        if (Desactivar2 != null) Desactivar2.SetActive (false);
        if (Desactivar3 != null) Desactivar3.SetActive (false);
        if (sonar == true) 
		{
            son = GameObject.Find ("SONIDO");
            son.GetComponent<AudioSource>().PlayOneShot(sonido);
        }
        if (texto == true) 
		{
			// Texto.counter is zeroed whenever the text is replaced, as Usar also does.
			Texto.counter = 0;
		    if (PlayerPrefs.HasKey ("Ingles")) 
			{
				if (textIngles1 != "") Texto.text = textIngles1;
				if (textIngles2 != "") Texto.text = textIngles1+"\n" + textIngles2;
				if ((textIngles3 != "")) Texto.text = textIngles1+"\n" + textIngles2+ "\n" + textIngles3;
		    }
			if (!PlayerPrefs.HasKey ("Ingles")) 
			{
				if (textEsp1 != "") Texto.text = textEsp1;
				if (textEsp2 != "") Texto.text = textEsp1+"\n" + textEsp2;
				if ((textEsp3 != "")) Texto.text = textEsp1+"\n" + textEsp2+ "\n" + textEsp3;
		    }
        }
        // Both the start position and the start rotation are captured even when only one of them
        // is animated.
        if ((mover == true) || (rotar  == true))  
		{
  	        if(Target == null) Target = transform.gameObject;
            posIni = Target.transform.localPosition;
            rotIni = Target.transform.localRotation;
			startTime = Time.time;
            activo = true;
        }
        if (Colider == true) 
		{
            gameObject.tag = "Untagged";
            gameObject.GetComponent<Collider>().enabled = false;
        }
        if (quitarScript == true) 
		{
            gameObject.tag = "Untagged";
            // Destroy takes effect at the end of the frame, so the steps below, including Destruir
            // and Animar, still run in this call.
            Destroy (this);
        }
        if (Destruir == true) Destroy (gameObject);
        if (Animar != null) 
		{
            print ("animado");
            if (animacion != "") Animar.GetComponent<Animation>().Play (animacion);
            else Animar.GetComponent<Animation>().Play();
        }
    }
    /// <summary>
    /// Any non-empty "USAR" string makes Usar show a refusal message in the current language.
    /// </summary>
    public virtual void Usar () {
        Texto.counter = 0;
        if (PlayerPrefs.GetString ("USAR") != "") 
		{
            if (PlayerPrefs.HasKey ("Ingles")) Texto.text = "I think that will not work...";
            else Texto.text = "Creo que eso no funcionará...";
        }
    }
    public virtual void FixedUpdate () {
        // comprobar is a one-time latch: once every child is gone, Lanzar runs once. An object
        // with no children launches on its first FixedUpdate unless comprobar is already ticked.
        if (comprobar == false) if (transform.childCount <= 0) 
		{
            Lanzar ();
            comprobar = true;
        }
        if (activo == true)  
		{
            counter += Time.deltaTime;
            // Lerp clamps its fraction like Slerp does, so Target stops at posicion once duracion
            // has passed.
            if (mover == true) Target.transform.localPosition = Vector3.Lerp (posIni, posicion, (Time.time - startTime) / duracion);
            if (rotar == true)  
			{
                rot = Quaternion.Euler (rotacion);
                Target.transform.localRotation =  Quaternion.Slerp (rotIni, rot, (Time.time - startTime) / duracion);
                
            }
        }
    }
}
