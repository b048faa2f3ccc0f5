/*
 * Makes each keypad key a clickable button. A Fire1 click on the key's own collider appends the
 * key's object name to a shared code, kept in PlayerPrefs "codigo" and Gui.codigo and shown on the
 * Texto TextMesh. When the code reaches four characters it is compared with cajapref: a match
 * flashes "Correct" and calls Lanzar, a mismatch flashes "Error" and clears the code. A salir key
 * clears the code and calls Lanzar straight away.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Teclado : MonoBehaviour {
	
	public bool salir;
	public GameObject Texto;
	public GameObject Puerta;
	public GameObject Activar1;
	public GameObject Activar2;
	public GameObject Activar3;
	public GameObject Desactivar1;
	public GameObject Desactivar2;
	public GameObject Desactivar3;
	public bool cerrarMenu;
	public bool CF;
	public string cajapref = "";
	
	[System.NonSerialized]
	public static string codigo = "";
	
	// Use this for initialization
	public virtual void Start () {
        // All keys share the same PlayerPrefs entry, so each key's Start wipes the one code they
        // build together.
        PlayerPrefs.SetString ("codigo", "");
        Gui.codigo = "";
        Texto.GetComponent<TextMesh>().text = "";
    }
    public virtual IEnumerator Caja () {
		// This only tests whether salir is true.
		bool b = true;
        if (salir == b) 
		{
			Texto.GetComponent<TextMesh>().text = "";
			PlayerPrefs.SetString ("codigo", "");
			Gui.codigo = "";
            Lanzar();
        } 
        else 
		{
            // If the code is "12" and this key's object is named "3", the code becomes "123". A
            // name with several characters adds all of them.
            Gui.codigo = PlayerPrefs.GetString ("codigo") + gameObject.name;
            PlayerPrefs.SetString ("codigo", Gui.codigo);
			print( Gui.codigo +  "   " + PlayerPrefs.GetString ("codigo"));
			Texto.GetComponent<TextMesh>().text = "" + Gui.codigo;
            // The check uses >= because one press can push the length past four: "123" plus a key
            // named "45" gives 5 characters, which is still compared.
            if (Gui.codigo.Length >= 4) 
			{
                if (PlayerPrefs.GetString ("codigo") == cajapref) 
				{
					// Each flash sequence lasts 6 × 0.3 = 1.8 s. The full-length code blocks new
					// presses through Update's length guard, and after a match it is never
					// cleared, so presses stay blocked.
					yield return new WaitForSeconds(0.3f);
					Texto.GetComponent<TextMesh>().text = "Correct";
					yield return new WaitForSeconds(0.3f);
					Texto.GetComponent<TextMesh>().text = "";
					yield return new WaitForSeconds(0.3f);
					Texto.GetComponent<TextMesh>().text = "Correct";
					yield return new WaitForSeconds(0.3f);
					Texto.GetComponent<TextMesh>().text = "";
					yield return new WaitForSeconds(0.3f);
					Texto.GetComponent<TextMesh>().text = "Correct";
					yield return new WaitForSeconds(0.3f);
					Texto.GetComponent<TextMesh>().text = "";
					print ("activado");
                    Lanzar ();
                } 
                else 
				{
					yield return new WaitForSeconds(0.3f);
					Texto.GetComponent<TextMesh>().text = "Error";
					yield return new WaitForSeconds(0.3f);
					Texto.GetComponent<TextMesh>().text = "";
					yield return new WaitForSeconds(0.3f);
					Texto.GetComponent<TextMesh>().text = "Error";
					yield return new WaitForSeconds(0.3f);
					Texto.GetComponent<TextMesh>().text = "";
					yield return new WaitForSeconds(0.3f);
					Texto.GetComponent<TextMesh>().text = "Error";
					yield return new WaitForSeconds(0.3f);
					Texto.GetComponent<TextMesh>().text = "";
					print ("no");
                    PlayerPrefs.SetString ("codigo", "");
                    Gui.codigo = "";
                }
            }
        }
    }
    public virtual void Lanzar () {
        if (Puerta != null) Puerta.GetComponent<Animation>().Play();
        if (Activar1 != null) Activar1.SetActive (true);
        if (Activar2 != null) Activar2.SetActive (true);
        if (Activar3 != null) Activar3.SetActive (true);
        if (Desactivar1 != null) Desactivar1.SetActive (false);
        if (Desactivar2 != null) Desactivar2.SetActive (false);
        if (Desactivar3 != null) Desactivar3.SetActive (false);
    }
    // Update is called once per frame
    public virtual void Update () {
		
					// Any value set for cajapref in the inspector is replaced by Codigo.pref on
					// every frame.
					cajapref = Codigo.pref;

		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
        RaycastHit hit = new RaycastHit ();
        // Collider.Raycast tests only this key's collider within 100 units. Presses are taken only
        // while the code has at most three characters.
        if (GetComponent<Collider>().Raycast (ray, out hit, 100.0F) && Input.GetButtonDown ("Fire1") && Gui.codigo.Length <= 3) 
		{
            print ("tocado");
            StartCoroutine (Caja ());
        }
    }
}
