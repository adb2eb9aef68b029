using UnityEngine;

/// <summary>
/// Quits the app when Escape (the Android back button) is pressed.
/// </summary>
public class closeApp : MonoBehaviour
{
    void Update()
    {
        // Verifica si se ha presionado la tecla de escape (ESC)
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit(); // Llama a la función para cerrar la aplicación
        }
    }
}
