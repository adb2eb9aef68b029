using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Shows the saved global score from PlayerPrefs when the scene starts.
/// </summary>
public class guardar_puntos : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro;
    private int puntosGlobales;
    // Start is called before the first frame update
    void Start()
    {
        // Reads with a default of 0 so a first run with no saved value shows 0.
        int puntosGlobales = PlayerPrefs.GetInt("PuntosGlobales", 0);
        textMeshPro.text = puntosGlobales.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
