using UnityEngine;

[System.Serializable]
public class Texto : MonoBehaviour
{
    public GameObject fondo;
    [System.NonSerialized]
    public static float counter;
    private string texto = string.Empty;
    [System.NonSerialized]
    public static string text = string.Empty;

    public virtual void Start()
    {
        // Starting at 5, past the 4 threshold, keeps the message hidden until another script
        // resets the shared counter below 4.
        counter = 5;
        GetComponent<GUIText>().text = string.Empty;
        fondo.SetActive(false);
    }

    /// <summary>
    /// Si el color del texto es mayor a 0, este lo transparenta hasta que el color es 0, aplica si 4 segundos después del llamado.
    /// </summary>
    public virtual void FixedUpdate()
    {
        // Suma el counter hasta 4 si este es menor a 4
        if (!(counter >= 4)) counter += Time.deltaTime;
        // Si el counter es menor, 0.2, el color alpha se vuelve 0.
        if (!(counter >= 0.2f)) {
            /// Atenuar entrada de alpha
            var color = GetComponent<GUIText>().color;
            // Alpha is forced to 0 while counter is under 0.2, so a freshly reset message stays
            // invisible for about 0.2 seconds.
            color.a = 0;
            GetComponent<GUIText>().color = color;
            fondo.SetActive(false);
        }
        // Si el counter esta entre 0.2 y 4, muestra su panel de fondo y hasta que se gaste el color muestra el texto.
        if (!(counter <= 0.2f) && !(counter > 4)) {
            // Between 0.2 and 4 the panel and full-alpha text stay shown, about 3.8 seconds after
            // a reset to 0.
            fondo.SetActive(true);
            /// Atenuar mostrar
            var color = GetComponent<GUIText>().color;
            color.a = 1;
            GetComponent<GUIText>().color = color;
            GetComponent<GUIText>().text = text;
        }
        // Si el counter es mayor a 4, atenua el color, cuando este es igual a 0, pierde la imagen de fondo.
        if (!(counter <= 4))
        {
            // Desaparicion
            if (!(GetComponent<GUIText>().color.a <= 0)) {
                // Alpha drops by deltaTime per step, so fading from 1 takes about one second.
                var color = GetComponent<GUIText>().color;
                color.a -= Time.deltaTime;
                GetComponent<GUIText>().color = color;
            }
            // The panel hides only once alpha reaches 0, after the fade ends.
            if (!(GetComponent<GUIText>().color.a > 0)) fondo.SetActive(false);
        }
    }
}
