/*
 * After a random wait, integer Range giving 120 to 399 seconds, shows susto, hides demonio 0.2 s
 * later, then destroys itself 3 s after that.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Susto : MonoBehaviour {
	public GameObject susto;
	public GameObject demonio;
	// Use this for initialization
	public virtual IEnumerator Start () {
		yield return new WaitForSeconds (Random.Range (120, 400));
		susto.SetActive(true);
		yield return new WaitForSeconds (0.2f);
		demonio.SetActive(false);
		yield return new WaitForSeconds (3);
		Destroy (gameObject);
	}
}
