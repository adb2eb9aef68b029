using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes by name from buttons, and maps the Escape key (the Android back button) to the
/// scene in sceneName or, for "salir", to closing the app.
/// </summary>
public class ControlladorScene : MonoBehaviour
{
    public string sceneName;

    void Update()
    {
        // Verifica si se ha presionado la tecla de escape (ESC)
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            CambiarEscenaDeseada(); // Llama a la función para cambiar a la escena deseada
        }
    }
    public void LoadScene(string sceneToLoad)
    {
        SceneManager.LoadScene(sceneToLoad);
    }
    public void cerrarAplicacion()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android the current activity is finished through the Java bridge instead of
            // Application.Quit.
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("finish");
        }
        else
        {
            Application.Quit();
        }
    }
    private void CambiarEscenaDeseada()
    {
        // "salir" is a reserved value meaning close the app instead of loading a scene of that
        // name.
        if (sceneName == "salir")
            cerrarAplicacion(); // Llama a la función para cerrar la aplicación
        else
            SceneManager.LoadScene(sceneName); // Carga la escena deseada
    }
}
