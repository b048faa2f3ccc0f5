/*
 * Keeps eight item slots as GameObject references with matching name strings, and every frame
 * snaps each filled slot to a fixed local position in two rows of four. A pickup is requested from
 * outside through the shared static fields: set objeto, then set recoger to true, and the next
 * Update clones objeto into the first free slot and clears the flag. On frames with no pickup
 * pending, items shift toward slot 1 to close gaps.
 */
using UnityEngine;




[System.Serializable]

public class Inventario : MonoBehaviour {

	public GameObject hueco1;

	public string nombre1 = "";

	public GameObject hueco2;

	public string nombre2 = "";

	public GameObject hueco3;

	public string nombre3 = "";

	public GameObject hueco4;

	public string nombre4 = "";

	public GameObject hueco5;

	public string nombre5 = "";

	public GameObject hueco6;

	public string nombre6 = "";

	public GameObject hueco7;

	public string nombre7 = "";

	public GameObject hueco8;

	public string nombre8 = "";

	private GameObject clone;

	/// <summary>
	/// Template for the next pickup; it needs a GUIText in its children, which receives the item's
	/// name.
	/// </summary>
	static public GameObject objeto;

	/// <summary>
	/// Pickup request flag, cleared at the end of the pickup branch, so each request adds one
	/// clone.
	/// </summary>
	static public bool recoger = false;



	void Update () {

		if (hueco1 != null) {

			hueco1.transform.localPosition = new Vector3(.240f,.700f,6);}

		if (hueco2 != null) {

			hueco2.transform.localPosition = new Vector3(.413f,.700f,6);}

		

		if (hueco3 != null) {

			hueco3.transform.localPosition = new Vector3(.586f,.700f,6);}

		

		if (hueco4 != null) {

			hueco4.transform.localPosition = new Vector3(.758f,.700f,6);}

		

		if (hueco5 != null) {

			hueco5.transform.localPosition = new Vector3(.240f,.356f,6);}

		

		if (hueco6 != null) {

			hueco6.transform.localPosition = new Vector3(.413f,.356f,6);}

		

		if (hueco7 != null) {

			hueco7.transform.localPosition = new Vector3(.586f,.356f,6);}

		

		if (hueco8 != null ) {

			hueco8.transform.localPosition = new Vector3(.758f,.356f,6);}

		

		// Each check moves one item back one slot, and the checks run in slot order, so one gap
		// can close within a frame. With slot 1 empty and slots 2 to 4 full, 2 moves to 1, then 3
		// to 2, then 4 to 3. With slots 1 and 2 both empty, the item from 3 reaches slot 1 but
		// leaves slot 2 empty until the next frame. Slot 5 can move into slot 4, across the rows.
		if (recoger != true) {

			if (hueco1 == null && hueco2 != null) {

				hueco1 = hueco2;

				nombre1 = nombre2;

				hueco2 = null;

				nombre2 = "";

				}

			if (hueco2 == null && hueco3 != null) {

				hueco2 = hueco3;

				nombre2 = nombre3;

				hueco3 = null;

				nombre3 = "";



				}

			if (hueco3 == null && hueco4 != null) {

				hueco3 = hueco4;

				nombre3 = nombre4;

				hueco4 = null;

				nombre4 = "";

				}

			if (hueco4 == null && hueco5 != null) {

				hueco4 = hueco5;

				nombre4 = nombre5;

				hueco5 = null;

				nombre5 = "";

				}

			if (hueco1 == null && hueco2 != null) {

				hueco1 = hueco2;

				nombre1 = nombre2;

				hueco2 = null;

				nombre2 = "";

				}

			if (hueco1 == null && hueco2 != null) {

				hueco1 = hueco2;

				nombre1 = nombre2;

				hueco2 = null;

				nombre2 = "";

				}

			if (hueco1 == null && hueco2 != null) {

				hueco1 = hueco2;

				nombre1 = nombre2;

				hueco2 = null;

				nombre2 = "";



				}

			if (hueco5 == null && hueco6 != null) {

				hueco5 = hueco6;

				nombre5 = nombre6;

				hueco6 = null;

				nombre6 = "";



				}

			if (hueco6 == null && hueco7 != null) {

				hueco6 = hueco7;

				nombre6 = nombre7;

				hueco7 = null;

				nombre7 = "";



				}

			if (hueco7 == null && hueco8 != null) {

				hueco7 = hueco8;

				nombre7 = nombre8;

				hueco8 = null;

				nombre8 = "";

				}



		}

		if (recoger == true ) {

			// The clone appears at (1,1,1), but once it is parented here the next Update moves it
			// to its slot position.
			clone = (GameObject)Instantiate(objeto, new Vector3(1,1,1), Quaternion.identity);



			clone.transform.parent = this.gameObject.transform;

			clone.name = objeto.name;

			// A pickup does not write the nombre strings; they only move along with their slots.
			if (hueco1 == null) {

				hueco1 = clone;

				clone.GetComponentInChildren<GUIText>().text = ""+ objeto.name;



			} else if (hueco2 == null) {

				hueco2 = clone;

				clone.GetComponentInChildren<GUIText>().text = ""+ objeto.name;



			} else if (hueco3 == null) {

				hueco3 = clone;

				clone.GetComponentInChildren<GUIText>().text = ""+ objeto.name;



			} else if (hueco4 == null) {

				hueco4 = clone;

				clone.GetComponentInChildren<GUIText>().text = ""+ objeto.name;

				

			} else if (hueco5 == null) {

				hueco5 = clone;

				clone.GetComponentInChildren<GUIText>().text = ""+ objeto.name;



			} else if (hueco6 == null) {

				hueco6 = clone;

				clone.GetComponentInChildren<GUIText>().text = ""+ objeto.name;

				

			} else if (hueco7 == null) {

				hueco7 = clone;

				clone.GetComponentInChildren<GUIText>().text = ""+ objeto.name;

				

			}

			else  {

				// When slots 1 to 7 are all filled, the clone goes into slot 8 whether or not slot
				// 8 is already taken.
				hueco8 = clone;

				clone.GetComponentInChildren<GUIText>().text = ""+ objeto.name;

				

			}



			recoger = false;

			

		}

	}

}
