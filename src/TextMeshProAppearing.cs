using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System; 
using TMPro;

/// <summary>
/// Colour quiz: after a countdown it shows a colour name and two swatches, and a collision with the
/// swatch of the matching colour advances to the next question.
/// </summary>
public class TextMeshProAppearing : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro; // Referencia al componente TextMeshProUGUI
    public TextMeshProUGUI textRespuestas; // Referencia al componente TextMeshProUGUI
    public TextMeshProUGUI puntos; // Referencia al componente TextMeshProUGUI

    /// <summary>
    /// Delay before the 3-2-1-0 countdown starts, so the first question appears after about 4 + 4 =
    /// 8 seconds.
    /// </summary>
    private float tiempoEspera = 4f; // La cuenta regresiva empieza después de 4 segundos
    public SpriteRenderer[] leftImageRenderers;
    public SpriteRenderer[] rightImageRenderers;
    public GameObject[] correctOptionButtons;
    public GameObject[] wrongOptionButtons;
    private bool movio;
    private int respuestas=0;
    private bool respondioInc;
    private bool final;
    public AudioSource audioSource;
    public AudioClip correcSound;
    public AudioClip wrongSound;
    // Diccionario de colores
    private Dictionary<string, Color> colorDictionary = new Dictionary<string, Color>()
    {
        {"Bunchikônke", Color.white },
        { "Akáni", Color.yellow},
        { "Chusuasi", Color.blue},
        { "Amakua", Color.red},
        { "Yikánka", new Color(1f, 0.5f, 0f)},
        { "Uôzi", new Color(0.5f, 0f, 1f)},
        { "Atahkáye", Color.green },
        {"Niakônke", Color.black }
    };
    private Color correctColor;
    /// <summary>
    /// Indexes the parallel arrays of buttons and renderers, so correctOptionButtons,
    /// wrongOptionButtons, leftImageRenderers and rightImageRenderers must all have at least as
    /// many entries as there are questions.
    /// </summary>
    private int currentQuestionIndex; 
    public GameObject victoria;

    private void Start()
    {
        // The victory panel stays hidden until the last question is answered correctly.
        victoria.SetActive(false);
        HideOptionButtons();
        StartCoroutine(RealizarCountdown());
        
    }
    private void HideOptionButtons()
    {
        foreach (GameObject optionButton in correctOptionButtons )
        {
            optionButton.SetActive(false);
        }

        foreach ( GameObject optionButton in wrongOptionButtons)
        {
            optionButton.SetActive(false);
        }
    }
    IEnumerator RealizarCountdown()
    {
        yield return new WaitForSeconds(tiempoEspera);

        // Shows 3, 2, 1 and 0, one second each, before the first question.
        for (int i = 3; i >= 0; i--)
        {
            textMeshPro.text = i.ToString(); // Establecer el texto como el número del contador

            yield return new WaitForSeconds(1f); // Esperar 1 segundo
        }
        ShowOptionButtons();
        // Generar colores aleatorios
        PerformColorSelection();
    }
    private void ShowOptionButtons()
    {
        correctOptionButtons[currentQuestionIndex].SetActive(true);
        wrongOptionButtons[currentQuestionIndex].SetActive(true);
    }
    /// <summary>
    /// Picks a key uniformly by walking the keys up to a random position; Range with int bounds
    /// excludes the upper bound, so the position is always within the dictionary.
    /// </summary>
    private string GetRandomColorKey()
    {
        // Generar un índice aleatorio dentro del rango del diccionario
        int randomIndex = UnityEngine.Random.Range(0, colorDictionary.Count);

        // Obtener la clave correspondiente al índice aleatorio
        int currentIndex = 0;
        foreach (string key in colorDictionary.Keys)
        {
            if (currentIndex == randomIndex)
            {
                return key;
            }
            currentIndex++;
        }

        // Only reached for an empty dictionary, since the index is always below Count.
        return null; // Si no se encuentra la clave deseada, se devuelve null
    }
    private void PerformColorSelection()
    {
        string randomColorKey = GetRandomColorKey();
        correctColor = colorDictionary[randomColorKey];

        string secondRandomColorKey = GetRandomColorKey();
        // Redraws until the wrong colour differs from the right one; this needs at least two
        // colours, otherwise the loop would not end.
        while (secondRandomColorKey == randomColorKey)
        {
            secondRandomColorKey = GetRandomColorKey();
        }
        Color secondRandomColor = colorDictionary[secondRandomColorKey];

        // Asignar el color correcto en la pregunta
        if (UnityEngine.Random.value < 0.5f)
        {
            leftImageRenderers[currentQuestionIndex].color = correctColor;
            rightImageRenderers[currentQuestionIndex].color = secondRandomColor;
        }
        else
        {
            leftImageRenderers[currentQuestionIndex].color = secondRandomColor;
            rightImageRenderers[currentQuestionIndex].color = correctColor;
        }
        textMeshPro.gameObject.SetActive(true);
        textMeshPro.text = randomColorKey;
        
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Respuestas") )
        {
            // Obtener la referencia al objeto GameObject de la imagen que contiene el Sprite Renderer
            SpriteRenderer imageRenderer = collision.gameObject.GetComponent<SpriteRenderer>();

            // Verificar si el objeto de la imagen tiene asignado el color correcto
            if (imageRenderer != null )
            {
                // Compares the swatch colour with the chosen one, so two dictionary entries with
                // the same colour would both count as correct.
                if (imageRenderer.color.Equals(correctColor))
                {
                    // Respuesta correcta

                    // Incrementar el índice de la pregunta actual
                    currentQuestionIndex++;
                    // Verificar si todas las preguntas se han respondido
                    if (currentQuestionIndex < correctOptionButtons.Length)
                    {
                        // Restablecer el color correcto y generar nuevos colores para la siguiente pregunta
                        if (respondioInc == false)
                        {
                            
                            respuestas++;
                            textRespuestas.text = respuestas.ToString();
                            audioSource.clip = correcSound;
                            audioSource.Play();
                        }
                        // Reset after the check above, so a wrong try withholds the point of its
                        // question only.
                        respondioInc = false;
                        // Hides every button first so that only the current question's pair is
                        // visible.
                        HideOptionButtons();
                        ShowOptionButtons();
                        PerformColorSelection();
                    }
                    else
                    {
                        // Todas las preguntas se han respondido correctamente
                        if (final == false)
                        {
                            // Un intento fallido también quita el punto de la última pregunta
                            if (respondioInc == false)
                            {
                                respuestas++;
                            }
                            textRespuestas.text = respuestas.ToString();

                            puntos.text = respuestas.ToString();
                            int puntosGlobales = PlayerPrefs.GetInt("PuntosGlobales", 0);
                            // Adds this round's score to the saved total kept under the
                            // "PuntosGlobales" key.
                            PlayerPrefs.SetInt("PuntosGlobales", puntosGlobales + respuestas);
                            PlayerPrefs.Save();
                            victoria.SetActive(true);
                        }
                        final = true;
                    }
                }
                else
                {
                    // Respuesta incorrecta
                    respondioInc = true;
                    audioSource.clip = wrongSound; 
                    audioSource.Play(); 
                }
            }
        }
    }


}
