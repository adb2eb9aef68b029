/*
 * Runs a ten-round number quiz. After a wait and a 3-to-0 countdown, it shows a word from the
 * dictionary in numero, and puts two numbers on the left and right text fields, one of them
 * matching the word's value. The public verificarRespuesta methods compare the tapped side's text
 * with the correct value, play a sound, count hits and start the next round. Update moves both
 * image transforms up and down and shows or hides the two number fields as they rise and fall.
 * Once ten answers are in, it shows the victory panel and adds the hits once to a saved
 * PlayerPrefs total.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class lvlNumber : MonoBehaviour
{
    /// <summary>
    /// Maps each prompt word to the number the player must pick; the ten values are distinct, so
    /// two different keys always give two different numbers.
    /// </summary>
    private Dictionary<string, int> NumberDictionary = new Dictionary<string, int>
    {
        { "Ijkwa", 1 },
        { "Moga", 2 },
        { "Mewa", 3 },
        { "Makegwa", 4 },
        { "Achigwa", 5 },
        { "Jingwa", 6 },
        { "Kûga", 7 },
        { "Ambigwa", 8 },
        { "Ihkagwa", 9 },
        { "Ugwa", 10 }
    };

    /// <summary>
    /// Answers given so far; input is accepted while it is 0 to 9, so the game ends after ten
    /// answers.
    /// </summary>
    int numrespuestas = 0;
    public TextMeshProUGUI instruccion;
    public TextMeshProUGUI numero;
    /// <summary>
    /// Seconds the instruction stays up before the countdown starts.
    /// </summary>
    float tiempoEspera = 4f;

    public TextMeshProUGUI leftImage;
    public TextMeshProUGUI rightImage;
    public TextMeshProUGUI respuestas;


    int correctNumber;
    /// <summary>
    /// Correct answers, shown live in respuestas and then on puntos, and added to the saved total.
    /// </summary>
    int respuestaCorrecta = 0;

    // Speed of object movement back and forth
    public float speed = 1f;

    // Distance to move the object on each axis
    public float distance = 2f;

    // Transform of the images' game objects
    public Transform image1;
    public Transform image2;

    // Initial positions of the images
    private Vector3 startPositionImage1;
    private Vector3 startPositionImage2;
    /// <summary>
    /// Whether the number fields are shown; lets MoveObject switch them only when a threshold is
    /// crossed, not every frame.
    /// </summary>
    private bool reachedFinalPosition = false;
    /// <summary>
    /// Set once the score has been added to PlayerPrefs, so the end branch, which runs every frame,
    /// does not add it again.
    /// </summary>
    private bool puntosGuardados = false;

    //AUDIO
    public AudioSource audioSource;
    public AudioClip correcSound;
    public AudioClip wrongSound;

    public GameObject victoria;

    public TextMeshProUGUI puntos;

    void Start()
    {
        numero.gameObject.SetActive(false);
        StartCoroutine(RealizarCountdown());

        victoria.SetActive(false);

        // Recorded before Update moves anything; MoveObject bases both images' heights on image1's
        // starting y.
        startPositionImage1 = image1.position;
        startPositionImage2 = image2.position;

        // Ocultar las imágenes al inicio
        leftImage.gameObject.SetActive(false);
        rightImage.gameObject.SetActive(false);

    }

    private void Update()
    {

        MoveObject(image1);
        MoveObject(image2);
    }

    IEnumerator RealizarCountdown()
    {
        yield return new WaitForSeconds(tiempoEspera);

        numero.gameObject.SetActive(true);
        instruccion.gameObject.SetActive(false);

        // Shows 3, 2, 1, 0 for a second each, so with the 4 s wait the first round starts about
        // eight seconds after Start.
        for (int i = 3; i >= 0; i--)
        {
            numero.text = i.ToString();
            yield return new WaitForSeconds(1f);
        }

        // Replaces the countdown digit in numero with the first word.
        PerformNumberSelection();
    }

    string GetRandomNumberKey()
    {
        // Random.Range with ints excludes the maximum, so the index is 0 to Count-1 and the loop
        // finds a key whenever the dictionary is non-empty.
        int randomIndex = Random.Range(0, NumberDictionary.Count);
        int currentIndex = 0;

        foreach (string key in NumberDictionary.Keys)
        {
            if (currentIndex == randomIndex)
            {
                return key;
            }
            currentIndex++;
        }

        return null; // En caso de que ocurra un error o el diccionario esté vacío
    }

    void PerformNumberSelection()
    {
        string randomNumberKey = GetRandomNumberKey();
        correctNumber = NumberDictionary[randomNumberKey];

        string randomKey;
        // Redraws until the distractor key differs; because values are distinct, the wrong number
        // never equals the right one.
        do
        {
            randomKey = GetRandomNumberKey();
        } while (randomKey == randomNumberKey);
        int randomValue = NumberDictionary[randomKey];

        // Asignar los valores a las imágenes aleatoriamente
        if (Random.value < 0.5f)
        {
            // Random.value below 0.5 puts the correct number on the left, otherwise on the right,
            // each about half the time.
            leftImage.text = correctNumber.ToString();
            rightImage.text = randomValue.ToString();
        }
        else
        {
            leftImage.text = randomValue.ToString();
            rightImage.text = correctNumber.ToString();
        }

        numero.text = randomNumberKey;
        Debug.Log(correctNumber);

    }

    public void verificarRespuestaR()
    {
        string respuestaR;

        // numrespuestas 0 through 9 pass; the tenth answer makes it 10 and later taps are ignored.
        if (numrespuestas <= 9)
        {

            respuestaR = rightImage.text;

            // Compares text with text, so the side must show exactly correctNumber's ToString
            // form.
            if (correctNumber.ToString() == respuestaR)
            {
                audioSource.clip = correcSound;
                audioSource.Play();
                respuestaCorrecta++;
                respuestas.text = respuestaCorrecta.ToString();

            }
            else
            {
                audioSource.clip = wrongSound;
                audioSource.Play();
            }
            numrespuestas++;
            // Starts the next round at once, even after the tenth answer; MoveObject then shows
            // the end screen instead.
            PerformNumberSelection();
        }

    }


    /// <summary>
    /// Same as the right-hand check, but reads leftImage.
    /// </summary>
    public void verificarRespuestaL()
    {
        string respuestaL;
        if (numrespuestas <= 9)
        {
            respuestaL = leftImage.text;
            if (correctNumber.ToString() == respuestaL)
            {
                audioSource.clip = correcSound;
                audioSource.Play();
                respuestaCorrecta++;
                respuestas.text = respuestaCorrecta.ToString();

            }
            else
            {
                audioSource.clip = wrongSound;
                audioSource.Play();
            }
            numrespuestas++;
            PerformNumberSelection();
        }
    }

    /// <summary>
    /// Eases a transform toward a height that bounces between image1's start y and that plus
    /// distance; with speed 1 and distance 2 it goes up and back every four seconds. Lerp by
    /// Time.deltaTime covers only a fraction of the gap each frame, so the objects trail the
    /// target.
    /// </summary>
    void MoveObject(Transform objTransform)
    {
        if (numrespuestas < 10)
        {
            // Calculate the target position on the y-axis
            float targetY = Mathf.PingPong(Time.time * speed, distance) + startPositionImage1.y;

            // Calculate the target position
            Vector3 targetPosition = new Vector3(objTransform.position.x, targetY, objTransform.position.z);

            // Move the object towards the target position using linear interpolation
            objTransform.position = Vector3.Lerp(objTransform.position, targetPosition, Time.deltaTime);




            // Verificar si se han alcanzado los puntos de destino y mostrar las imágenes
            if (targetY > -2f && !reachedFinalPosition)
            {
                // The fields appear once targetY passes -2 and hide again below -3; between those
                // heights the flag keeps them as they are, so they don't flicker.
                reachedFinalPosition = true;
                leftImage.gameObject.SetActive(true);
                rightImage.gameObject.SetActive(true);
            }
            else if (targetY < -3f && reachedFinalPosition)
            {
                // Ocultar las imágenes cuando estaba en el punto original nuevamente
                reachedFinalPosition = false;
                leftImage.gameObject.SetActive(false);
                rightImage.gameObject.SetActive(false);
            }

        }
        else
        {
            // Runs every frame once the game ends, refreshing the final score and panel.
            puntos.text = respuestaCorrecta.ToString();
            victoria.SetActive(true);
            //Guardado de puntajes:

            if (!puntosGuardados)
            {
                puntosGuardados = true;

                // Adds this game's hits to the stored total, starting from 0 when none is saved;
                // for example, a saved 15 plus 7 correct stores 22.
                int currentPoints = PlayerPrefs.GetInt("PuntosGlobales", 0);

                // Sumar los nuevos puntos al total existente
                int updatedPoints = currentPoints + respuestaCorrecta;

                // Guardar los puntos actualizados
                PlayerPrefs.SetInt("PuntosGlobales", updatedPoints);
                // Writes the preferences to disk now, rather than waiting for the application to
                // quit.
                PlayerPrefs.Save();
            }
        }

    }

}
