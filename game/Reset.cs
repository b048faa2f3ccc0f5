using UnityEngine;

[System.Serializable]
public class Reset : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () 
	{
		// Clears every saved key, including the position, door states and the "Ingles" language
		// flag, whenever this object's scene starts.
		PlayerPrefs.DeleteAll ();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
}
