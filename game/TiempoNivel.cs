/*
 * Waits tiempo seconds after the object starts, then loads the scene named by nivel.
 */
using UnityEngine;

[System.Serializable]
public class TiempoNivel : MonoBehaviour
{
    public float tiempo;
    public string nivel = string.Empty;

    public virtual System.Collections.IEnumerator Start()
    {
        yield return new WaitForSeconds(tiempo);
        Application.LoadLevel(nivel);
    }
}
