/*
 * Runs a touch-dragged slider that sets X or Y look sensitivity and saves it to PlayerPrefs. Start
 * places the handle from the saved position, and Update clamps it to minimo..maximo, follows a
 * drag that began on its GUITexture, and snaps it back to its starting height when there are no
 * touches. Each moved frame converts the handle's x into a 0..20 sensitivity value, which cogerInt
 * reads back from SensX or SensY.
 */
using UnityEngine;

[System.Serializable]
public class BarraSensibilidad : MonoBehaviour {
	public float posicion;
	public string Pref= "";
	public float minimo;
	public float maximo;
	public float velocidad;
	public bool Xaxis;
	public bool Yaxis;
	public float posy;
	public float y;
	public bool Mover;
	public float movimiento;
	public Vector3 total;

	public virtual void Start(){
		y = transform.localPosition.y;
		if(Xaxis == true){
			Vector3 position = transform.localPosition;
			// The saved position is read before the defaults below are written, so when the key is
			// missing GetFloat returns 0 on this run.
			position.x = PlayerPrefs.GetFloat("PosXSense");
			transform.localPosition = position;
			if(!PlayerPrefs.HasKey("PosXSense")){
				PlayerPrefs.SetFloat("SensX", 8);
				PlayerPrefs.SetFloat("PosXSense", 0.41f);
			}
		}
		if(Yaxis == true){
			Vector3 position = transform.localPosition;
			// The Y slider also lies along local x; only the PlayerPrefs keys differ from the X
			// slider.
			position.x = PlayerPrefs.GetFloat("PosYSense");
			transform.localPosition = position;
			if(!PlayerPrefs.HasKey("PosYSense")){
				PlayerPrefs.SetFloat("SensY", 8);
				PlayerPrefs.SetFloat("PosYSense", 0.41f);
			}
		}
	}
	
	public virtual void Update(){
		// The clamp comes before any drag handling, so a handle that overshot last frame is
		// brought back into range before it can move again.
		if(!(transform.localPosition.x >= minimo)){
			Vector3 position = transform.localPosition;
			position.x = minimo;
			transform.localPosition = position;
		}
		if(!(transform.localPosition.x <= maximo)){
			Vector3 position = transform.localPosition;
			position.x = maximo;
			transform.localPosition = position;
		}
		if(Input.touchCount == 0){
			Vector3 position = transform.localPosition;
			position.y = y;
			transform.localPosition = position;
			this.Mover = false;
		}
		if(Input.touchCount > 0){
			int i = 0;
			for(;i< Input.touchCount; i++){
				// Mover becomes true only for a touch that begins on the handle, and it stays true
				// until every finger is lifted.
				if (Input.GetTouch(i).phase ==  (TouchPhase.Began) && GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)) this.Mover = true;
				if(Input.GetTouch(i).phase == (TouchPhase.Moved) && Mover == true){
				
				movimiento = Input.GetTouch(i).deltaPosition.x;
				// The Lerp target's x is this frame's finger movement in pixels, so the handle
				// moves toward that value scaled by Time.deltaTime * velocidad and not by the full
				// drag distance.
				total = new Vector3(movimiento, posy, 10);
					if(!(transform.localPosition.x < minimo)){
						if(!(transform.localPosition.x > maximo)){
							// Maps x from minimo..maximo to 0..20 using the position before this
							// frame's move; with minimo 0, maximo 1 and x 0.41 the result is 8.2,
							// which cogerInt shows as 8.
							posicion = (transform.localPosition.x - minimo)/(maximo - minimo) *100/5;
							transform.localPosition = Vector3.Lerp(transform.localPosition, total, Time.deltaTime * velocidad);
							if(Xaxis == true){
								PlayerPrefs.SetFloat("SensX", posicion);
								PlayerPrefs.SetFloat("PosXSense", transform.localPosition.x);
							}
							if(Yaxis == true){
								PlayerPrefs.SetFloat("SensY", posicion);
								PlayerPrefs.SetFloat("PosYSense", transform.localPosition.x);
							}
							Vector3 position = transform.position;
							position.y = posy;
							transform.position = position;
						}
					}
				}
			}
		}
	}
}
