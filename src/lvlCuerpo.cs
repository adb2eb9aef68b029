using System.Collections.Generic;
using UnityEngine;
using TMPro;


/// <summary>
/// Shows the Spanish translation of the word currently in the label as a toast when tapped.
/// </summary>
public class lvlCuerpo : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro;
    public AudioClip cambiar;
    public AudioSource audioSource;

    // Diccionario que relaciona las palabras con su traducción
    private Dictionary<string, string> TextDictionary = new Dictionary<string, string>()
    {
        {"Chakúku", "Cabeza" },
        {"ihangône", "Cabello" },
        {"Kukkuá", "Oreja" },
        {"Gula", "Pescuezo" },
        {"Kumáne", "Barriga" },
        {"Kôsa", "Pie" },
        {"Bukúhkôna", "Rodilla" },
        {"Dukakána", "Pierna" },
        {"Gûna", "Mano" },
        {"Kohkába", "Boca" },
        {"Michiuña", "Nariz" },
        {"Uhma", "Ojos" }

    };

    // Método para mostrar la traducción de la palabra actual
    public void GetText()
    {
        // The label's current text is the lookup key.
        string palabra = textMeshPro.text;

        // Verificar que el diccionario contiene la palabra
        if (TextDictionary.ContainsKey(palabra))
        {
            // Mostrar la traducción correspondiente a la palabra
            EasyUI.Toast.Toast.Show(TextDictionary[palabra],2f, EasyUI.Toast.ToastColor.Green);
            audioSource.clip = cambiar; 
            audioSource.Play();
        }
        else
        {
            // Unknown words only log a message and play no sound.
            Debug.Log("No se encontró el número correspondiente para el texto: " + palabra);
        }
    }
}
