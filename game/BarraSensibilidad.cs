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
			// Reads the saved position before the default is written, so on first run x becomes 0
			// and the clamp in Update moves it to minimo.
			float _17 = PlayerPrefs.GetFloat("PosXSense");
			Vector3 _18 = transform.localPosition;
			_18.x = _17;
			transform.localPosition = _18;
			if(!PlayerPrefs.HasKey("PosXSense")){
				PlayerPrefs.SetFloat("SensX", 8);
				PlayerPrefs.SetFloat("PosXSense", 0.41f);
			}
		}
		if(Yaxis == true){
			float _19 = PlayerPrefs.GetFloat("PosYSense");
			Vector3 _20 = transform.localPosition;
			// The Y slider also moves along x; only the pref keys differ.
			_20.x = _19;
			transform.localPosition = _20;
			if(!PlayerPrefs.HasKey("PosYSense")){
				PlayerPrefs.SetFloat("SensY", 8);
				PlayerPrefs.SetFloat("PosYSense", 0.41f);
			}
		}
	}
	
	public virtual void Update(){
		if(!(transform.localPosition.x >= minimo)){
			float _21 = minimo;
			Vector3 _22 = transform.localPosition;
			_22.x = _21;
			transform.localPosition = _22;
		}
		if(!(transform.localPosition.x <= maximo)){
			float _23 = maximo;
			Vector3 _24 = transform.localPosition;
			_24.x = _23;
			transform.localPosition = _24;
		}
		if(Input.touchCount == 0){
			 float _25 = y;
			Vector3 _26 = transform.localPosition;
			_26.y = _25;
			transform.localPosition = _26;
			// Releasing all touches drops the drag and restores the original y.
			this.Mover = false;
		}
		if(Input.touchCount > 0){
			int i = 0;
			for(;i< Input.touchCount; i++){
				if (Input.GetTouch(i).phase ==  (TouchPhase.Began) && GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)) this.Mover = true;
				if(Input.GetTouch(i).phase == (TouchPhase.Moved) && Mover == true){
				
				movimiento = Input.GetTouch(i).deltaPosition.x;
				total = new Vector3(movimiento, posy, 10);
					if(!(transform.localPosition.x < minimo)){
						if(!(transform.localPosition.x > maximo)){
							// Maps the range to 0..20; e.g. halfway gives 0.5*100/5 = 10. Computed
							// before the Lerp, so it lags the move by one frame.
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
							float _27 = posy;
							Vector3 _28 = transform.position;
							_28.y = _27;
							transform.position = _28;
						}
					}
				}
			}
		}
	}
}
