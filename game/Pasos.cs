using UnityEngine;

[System.Serializable]
public class Pasos : MonoBehaviour {
	
	public bool player;
	public float x;
	public float y;
	public float z;
	public AudioClip suelo; 
	public AudioClip suelo2; 
	public AudioClip madera; 
	public AudioClip madera2; 
	public AudioClip metal; 
	public AudioClip metal2; 
	public AudioClip tierra; 
	public AudioClip tierra2; 
	private AudioClip sonido;
	private AudioClip sonido2;
	public float paso;
	private float velocidad;
	private float counter;
	private float total;
	private float volumen;
	private bool alternar;
	private float actualizar;
	
	
	// Update is called once per frame
	public virtual void Update () {
		//pillar ultima posicion del personaje
		if (player == true) 
		{
			actualizar += Time.deltaTime;
			// Runs about once per second, so a reload can put the player back up to a second
			// behind.
			if (!( actualizar < 1)) 
			{
				PlayerPrefs.SetFloat ("posX", transform.position.x);
				// Stored 0.2 units higher so the restored position sits just above the floor.
				PlayerPrefs.SetFloat ("posY", transform.position.y + 0.2f);
				PlayerPrefs.SetFloat ("posZ", transform.position.z);
				actualizar = 0;
			}
		}
		
		//cambiar sonido en funcion del suelo por el que anda
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast (transform.position, -Vector3.up, out hit)) {
			// Tags are checked one by one with no else, so only the tag of the surface straight
			// below decides the clips. If nothing is hit, the previous clips stay in use.
			if (hit.transform.gameObject.tag=="Madera")
			{
				sonido = madera;
				sonido2 = madera2;
			}
			if (hit.transform.gameObject.tag=="Suelo")
			{
				sonido = suelo;
				sonido2 = suelo2;
			}
			if (hit.transform.gameObject.tag=="Metal")
			{
				sonido = metal;
				sonido2 = metal2;
			}			
			// Untagged floors use the same clips as "Suelo".
			if (hit.transform.gameObject.tag=="Untagged")
			{
				sonido = suelo;
				sonido2 = suelo2;
			}
			if (hit.transform.gameObject.tag=="Tierra")
			{
				sonido = tierra;
				sonido2 = tierra2;
			}
		}
		//comprobar velocidad y si esta quieto para reproducir sonidos en funcion de la velocidad
		velocidad = GetComponent<CharacterController>().velocity.magnitude;
		// total takes the value from before this frame's increase, so a step plays one frame after
		// counter passes paso.
		total = counter;
		// Range ends are exclusive: a speed of exactly 1, 2, 3, 4 or 5, or 7 and above, leaves
		// counter and volume unchanged. Example: at speed 1.5 with paso 0.6, counter grows 1.5 per
		// second, so a step plays about every 0.4 s.
		if (velocidad > 0)
		{
			//si se mueve se activa el contador y dependiendo de la velocidad se configura el volumen
			if (( velocidad > 0) && ( velocidad < 1))
			{
				counter += Time.deltaTime;
				volumen = 0.07f;
			}
			if (( velocidad > 1) && ( velocidad < 2))
			{
				counter += Time.deltaTime*1.5f;
				volumen = 0.15f;
			}
			if (( velocidad > 2) && ( velocidad < 3))
			{
				counter += Time.deltaTime*2;
				volumen = 0.2f;
			}
			if (( velocidad > 3) && ( velocidad < 4))
			{
				counter += Time.deltaTime*2.5f;
				volumen = 0.3f;
			}
			if (( velocidad > 4) && ( velocidad < 5))
			{
				counter += Time.deltaTime*2.5f;
				volumen = 0.5f;
			}
			if (( velocidad > 5) && ( velocidad < 7))
			{
				counter += Time.deltaTime*2.5f;
				volumen = 0.7f;
			}
		}
		//reproducir los pasos en intervalos
		if (total > paso)
		{
			counter = 0;
			// Switches between the two clips of the surface on every step.
			if (alternar == true) 
			{
				GetComponent<AudioSource>().PlayOneShot(sonido, volumen);	
				alternar = false;
			} else
			{
				GetComponent<AudioSource>().PlayOneShot(sonido2, volumen);	
				alternar = true;
			}
		}
	}
	
}
