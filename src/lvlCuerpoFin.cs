/*
 * Runs a body-part matching level: the player drags twelve word objects onto twelve target
 * objects, and each drop is checked by distance. A match snaps the word onto its target, plays a
 * random success clip and adds a point, while a miss sends the word back to where it began. Update
 * ends the level once every word is placed or the shared Timer.time reaches zero. A coroutine then
 * enables blockPanel, shows the end panel and adds the level's points to the PuntosGlobales total
 * in PlayerPrefs. Setting pauses and resumes through Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DanielLochner.Assets.SimpleScrollSnap;

/// <summary>
/// Each word has its own field, target, start position, flag and Drop method, and
/// AllObjectsCorrectlyPlaced lists all twelve flags. Adding a word means adding every one of these
/// and keeping them in the same order.
/// </summary>
public class lvlCuerpoFin : MonoBehaviour
{
    // Referencias a los objetos de arrastre
    public GameObject Chakúku;
    public GameObject ihangône;
    public GameObject Kukkuá;
    public GameObject Gula;
    public GameObject Kumáne;
    public GameObject Kôsa;
    public GameObject Bukúhkôna;
    public GameObject Dukakána;
    public GameObject Gûna;
    public GameObject Kohkába;
    public GameObject Michiuña;
    public GameObject Uhma;
    /// <summary>
    /// Enabled when the level ends, two seconds before the end panel appears; nothing in this class
    /// disables it again.
    /// </summary>
    public GameObject blockPanel;

    // Referencias a las posiciones negras correspondientes
    public GameObject ChakúkuBlack;
    public GameObject ihangôneBlack;
    public GameObject KukkuáBlack;
    public GameObject GulaBlack;
    public GameObject KumáneBlack;
    public GameObject KôsaBlack;
    public GameObject BukúhkônaBlack;
    public GameObject DukakánaBlack;
    public GameObject GûnaBlack;
    public GameObject KohkábaBlack;
    public GameObject MichiuñaBlack;
    public GameObject UhmaBlack;

    // Variables para guardar las posiciones iniciales de los objetos de arrastre
    private Vector3 initialChakúkuPosition;
    /// <summary>
    /// Filled once in Start from each word's position; a missed drop returns the word to this spot.
    /// </summary>
    private Vector3 initialihangônePosition;
    private Vector3 initialKukkuáPosition;
    private Vector3 initialGulaPosition;
    private Vector3 initialKumánePosition;
    private Vector3 initialKôsaPosition;
    private Vector3 initialBukúhkônaPosition;
    private Vector3 initialDukakánaPosition;
    private Vector3 initialGûnaPosition;
    private Vector3 initialKohkábaPosition;
    private Vector3 initialMichiuñaPosition;
    private Vector3 initialUhmaPosition;

    /// <summary>
    /// Sized to twelve in Start, then rebuilt from the twelve flags on every
    /// AllObjectsCorrectlyPlaced call, so it only mirrors them.
    /// </summary>
    private bool[] objectBools; // Array para mantener un registro de si cada objeto se ha movido a su posición negra correspondiente
    public AudioSource source;
    /// <summary>
    /// Must hold at least one clip, since each match indexes it with Random.Range(0,
    /// correct.Length).
    /// </summary>
    public AudioClip[] correct;
    public AudioClip incorrect;
    /// <summary>
    /// One flag per word, set once that word is matched and never cleared in this class. A set flag
    /// makes its Drop method do nothing, so no word scores twice.
    /// </summary>
    private bool ChakúkuBool, ihangôneBool, KukkuáBool, GulaBool, KumáneBool, KôsaBool, BukúhkônaBool, DukakánaBool, GûnaBool, KohkábaBool, MichiuñaBool, UhmaBool;


    /// <summary>
    /// Runs before any drop can be handled, so every miss has a recorded start position to return
    /// to.
    /// </summary>
    private void Start()
    {
        // Guardar las posiciones iniciales de los objetos de arrastre
        initialChakúkuPosition = Chakúku.transform.position;
        initialihangônePosition = ihangône.transform.position;
        initialKukkuáPosition = Kukkuá.transform.position;
        initialGulaPosition = Gula.transform.position;
        initialKumánePosition = Kumáne.transform.position;
        initialKôsaPosition = Kôsa.transform.position;
        initialBukúhkônaPosition = Bukúhkôna.transform.position;
        initialDukakánaPosition = Dukakána.transform.position;
        initialGûnaPosition = Gûna.transform.position;
        initialKohkábaPosition = Kohkába.transform.position;
        initialMichiuñaPosition = Michiuña.transform.position;
        initialUhmaPosition = Uhma.transform.position;
        // PausePanel also serves as the end-of-level panel, so it starts hidden.
        PausePanel.SetActive(false);

        // Inicializar el array de booleanos con todos los elementos en falso
        objectBools = new bool[12];
    }

    // Método para mover el objeto arrastrado a la posición del mouse
    public void DragObject(GameObject obj)
    {
        // Copies the pointer's screen-pixel coordinates straight into the position, with no
        // conversion to world space, so the 50-unit tolerance in the Drop methods is measured in
        // these same units.
        obj.transform.position = Input.mousePosition;
    }

    // Método para soltar el objeto de arrastre sobre el objeto negro correspondiente
    public void DropChakúku()
    {
        // Once the word is matched, further drops neither move it nor add points.
        if (!ChakúkuBool)
        {
            // For example, a drop 30 units from the target is a match, and one 50 or more units
            // away is a miss.
            if (Vector3.Distance(Chakúku.transform.position, ChakúkuBlack.transform.position) < 50f)
            {
                // Snaps exactly onto the target, so a near drop ends aligned.
                Chakúku.transform.position = ChakúkuBlack.transform.position;
                ChakúkuBool = true;
                // The integer Random.Range excludes its upper bound, so any index from 0 to
                // correct.Length - 1 can play.
                source.clip = correct[UnityEngine.Random.Range(0, correct.Length)];
                source.Play();
                sumar();

            }
            else
            {
                // On a miss the flag stays false, so the word can be dragged and dropped again.
                Chakúku.transform.position = initialChakúkuPosition;
                source.clip = incorrect;
                source.Play();
            }
        }
    }

    /// <summary>
    /// This and each Drop method below repeat DropChakúku's steps for their own word, target, start
    /// position and flag.
    /// </summary>
    public void Dropihangône()
    {
        if (!ihangôneBool)
        {
            if (Vector3.Distance(ihangône.transform.position, ihangôneBlack.transform.position) < 50f)
            {
                ihangône.transform.position = ihangôneBlack.transform.position;
                ihangôneBool = true;
                source.clip = correct[UnityEngine.Random.Range(0, correct.Length)];
                source.Play();
                sumar();
            }
            else
            {
                ihangône.transform.position = initialihangônePosition;
                source.clip = incorrect;
                source.Play();
            }
        }
    }

    public void DropKukkuá()
    {
        if (!KukkuáBool)
        {
            if (Vector3.Distance(Kukkuá.transform.position, KukkuáBlack.transform.position) < 50f)
            {
                Kukkuá.transform.position = KukkuáBlack.transform.position;
                KukkuáBool = true;
                source.clip = correct[UnityEngine.Random.Range(0, correct.Length)];
                source.Play();
                sumar();
            }
            else
            {
                Kukkuá.transform.position = initialKukkuáPosition;
                source.clip = incorrect;
                source.Play();
            }
        }
    }

    public void DropGula()
    {
        if (!GulaBool)
        {
            if (Vector3.Distance(Gula.transform.position, GulaBlack.transform.position) < 50f)
            {
                Gula.transform.position = GulaBlack.transform.position;
                GulaBool = true;
                source.clip = correct[UnityEngine.Random.Range(0, correct.Length)];
                source.Play();
                sumar();
            }
            else
            {
                Gula.transform.position = initialGulaPosition;
                source.clip = incorrect;
                source.Play();
            }
        }
    }

    public void DropKumáne()
    {
        if (!KumáneBool)
        {
            if (Vector3.Distance(Kumáne.transform.position, KumáneBlack.transform.position) < 50f)
            {
                Kumáne.transform.position = KumáneBlack.transform.position;
                KumáneBool = true;
                source.clip = correct[UnityEngine.Random.Range(0, correct.Length)];
                source.Play();
                sumar();
            }
            else
            {
                Kumáne.transform.position = initialKumánePosition;
                source.clip = incorrect;
                source.Play();
            }
        }
    }

    public void DropKôsa()
    {
        if (!KôsaBool)
        {
            if (Vector3.Distance(Kôsa.transform.position, KôsaBlack.transform.position) < 50f)
            {
                Kôsa.transform.position = KôsaBlack.transform.position;
                KôsaBool = true;
                source.clip = correct[UnityEngine.Random.Range(0, correct.Length)];
                source.Play();
                sumar();
            }
            else
            {
                Kôsa.transform.position = initialKôsaPosition;
                source.clip = incorrect;
                source.Play();
            }
        }
    }

    public void DropBukúhkôna()
    {
        if (!BukúhkônaBool)
        {
            if (Vector3.Distance(Bukúhkôna.transform.position, BukúhkônaBlack.transform.position) < 50f)
            {
                Bukúhkôna.transform.position = BukúhkônaBlack.transform.position;
                BukúhkônaBool = true;
                source.clip = correct[UnityEngine.Random.Range(0, correct.Length)];
                source.Play();
                sumar();
            }
            else
            {
                Bukúhkôna.transform.position = initialBukúhkônaPosition;
                source.clip = incorrect;
                source.Play();
            }
        }
    }

    public void DropDukakána()
    {
        if (!DukakánaBool)
        {
            if (Vector3.Distance(Dukakána.transform.position, DukakánaBlack.transform.position) < 50f)
            {
                Dukakána.transform.position = DukakánaBlack.transform.position;
                DukakánaBool = true;
                source.clip = correct[UnityEngine.Random.Range(0, correct.Length)];
                source.Play();
                sumar();
            }
            else
            {
                Dukakána.transform.position = initialDukakánaPosition;
                source.clip = incorrect;
                source.Play();
            }
        }
    }

    public void DropGûna()
    {
        if (!GûnaBool)
        {
            if (Vector3.Distance(Gûna.transform.position, GûnaBlack.transform.position) < 50f)
            {
                Gûna.transform.position = GûnaBlack.transform.position;
                GûnaBool = true;
                source.clip = correct[UnityEngine.Random.Range(0, correct.Length)];
                source.Play();
                sumar();
            }
            else
            {
                Gûna.transform.position = initialGûnaPosition;
                source.clip = incorrect;
                source.Play();
            }
        }
    }

    public void DropKohkába()
    {
        if (!KohkábaBool)
        {
            if (Vector3.Distance(Kohkába.transform.position, KohkábaBlack.transform.position) < 50f)
            {
                Kohkába.transform.position = KohkábaBlack.transform.position;
                KohkábaBool = true;
                source.clip = correct[UnityEngine.Random.Range(0, correct.Length)];
                source.Play();
                sumar();
            }
            else
            {
                Kohkába.transform.position = initialKohkábaPosition;
                source.clip = incorrect;
                source.Play();
            }
        }
    }

    public void DropMichiuña()
    {
        if (!MichiuñaBool)
        {
            if (Vector3.Distance(Michiuña.transform.position, MichiuñaBlack.transform.position) < 50f)
            {
                Michiuña.transform.position = MichiuñaBlack.transform.position;
                MichiuñaBool = true;
                source.clip = correct[UnityEngine.Random.Range(0, correct.Length)];
                source.Play();
                sumar();
            }
            else
            {
                Michiuña.transform.position = initialMichiuñaPosition;
                source.clip = incorrect;
                source.Play();
            }
        }
    }

    /// <summary>
    /// Uhma's flag is the last entry AllObjectsCorrectlyPlaced checks.
    /// </summary>
    public void DropUhma()
    {
        if (!UhmaBool)
        {
            if (Vector3.Distance(Uhma.transform.position, UhmaBlack.transform.position) < 50f)
            {
                Uhma.transform.position = UhmaBlack.transform.position;
                UhmaBool = true;
                source.clip = correct[UnityEngine.Random.Range(0, correct.Length)];
                source.Play();
                sumar();
            }
            else
            {
                Uhma.transform.position = initialUhmaPosition;
                source.clip = incorrect;
                source.Play();
            }
        }
    }

    /// <summary>
    /// Returns the recorded start of the matching word object. Any object that is not one of the
    /// twelve yields Vector3.zero, which cannot be told apart from a real start at the origin.
    /// </summary>
    private Vector3 GetInitialPosition(GameObject obj)
    {
        // Obtener la posición inicial del objeto de arrastre según su correspondiente objeto negro
        if (obj == Chakúku)
        {
            return initialChakúkuPosition;
        }
        else if (obj == ihangône)
        {
            return initialihangônePosition;
        }
        else if (obj == Kukkuá)
        {
            return initialKukkuáPosition;
        }
        else if (obj == Gula)
        {
            return initialGulaPosition;
        }
        else if (obj == Kumáne)
        {
            return initialKumánePosition;
        }
        else if (obj == Kôsa)
        {
            return initialKôsaPosition;
        }
        else if (obj == Bukúhkôna)
        {
            return initialBukúhkônaPosition;
        }
        else if (obj == Dukakána)
        {
            return initialDukakánaPosition;
        }
        else if (obj == Gûna)
        {
            return initialGûnaPosition;
        }
        else if (obj == Kohkába)
        {
            return initialKohkábaPosition;
        }
        else if (obj == Michiuña)
        {
            return initialMichiuñaPosition;
        }
        else if (obj == Uhma)
        {
            return initialUhmaPosition;
        }

        // Si no se encuentra la posición inicial, se retorna un vector de posición nulo
        return Vector3.zero;
    }

    // Método de actualización, se llama una vez por frame
    private void Update()
    {
        // Verificar si todos los objetos están en su posición correcta
        if (!finJuego && (AllObjectsCorrectlyPlaced() || Timer.time <= 0))
        {
            // The flag is set before the coroutine starts because the end condition stays true on
            // later frames, and without it the points would be added to the total again every
            // frame.
            finJuego = true;
            // Iniciar la transición al final del nivel
            StartCoroutine(MostrarPanelFinal());
        }
    }
    public GameObject PausePanel; // Referencia al panel de pausa
    /// <summary>
    /// Being static, one value is shared by every instance; Pause and Resume keep it in step with
    /// Time.timeScale.
    /// </summary>
    public static bool gameIsPaused; // Variable estática para rastrear si el juego está pausado
    /// <summary>
    /// Words matched this level, from 0 to 12, since each flag allows only one increment.
    /// </summary>
    private int puntos;
    private bool finJuego;
    /// <summary>
    /// Live score text, refreshed by sumar after each match.
    /// </summary>
    public TextMeshProUGUI respuestas;
    /// <summary>
    /// Final score text, written when the end panel appears.
    /// </summary>
    public TextMeshProUGUI total;

    /// <summary>
    /// WaitForSeconds counts scaled time, so if the game is paused with Time.timeScale at 0 the end
    /// panel waits until Resume.
    /// </summary>
    private IEnumerator MostrarPanelFinal()
    {
        blockPanel.SetActive(true);
        // Agregar un breve retraso antes de mostrar el panel final
        yield return new WaitForSeconds(2f);
        PausePanel.SetActive(true);
        total.text = puntos.ToString();
        // Adds this level's points to the total kept across levels; a stored 20 plus 12 matches
        // saves 32.
        int puntosGlobales = PlayerPrefs.GetInt("PuntosGlobales", 0);
        PlayerPrefs.SetInt("PuntosGlobales", puntosGlobales + puntos);
        // Writes the preferences to storage at once rather than waiting for the application to
        // quit.
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Toggles between Pause and Resume, depending on gameIsPaused.
    /// </summary>
    public void Setting()
    {
        if (gameIsPaused)
        {
            Resume();
        }
        else
        {
            Pause();
        }
    }
    public void Resume()
    {
        // Scale 1 lets Time.deltaTime advance again, so Timer resumes counting down.
        Time.timeScale = 1f;
        gameIsPaused = false;
    }

    public void Pause()
    {
        // Scale 0 makes Time.deltaTime zero, which freezes Timer's countdown and any
        // WaitForSeconds wait.
        Time.timeScale = 0f;
        gameIsPaused = true;
    }



    // Método para verificar si todos los objetos están en su posición correcta
    private bool AllObjectsCorrectlyPlaced()
    {
        // Called every frame until the level ends, so the array always reflects the latest drops.
        objectBools = new bool[] { ChakúkuBool, ihangôneBool, KukkuáBool, GulaBool, KumáneBool, KôsaBool, BukúhkônaBool, DukakánaBool, GûnaBool, KohkábaBool, MichiuñaBool, UhmaBool };

        // Recorrer el array de booleanos y verificar si todos los objetos se han movido a su posición negra correspondiente
        foreach (bool objectMoved in objectBools)
        {
            // Any unplaced word means the level isn't finished; when all twelve are placed the
            // loop completes and true is returned.
            if (!objectMoved)
            {
                return false;
            }
        }

        return true;
    }
    /// <summary>
    /// Only successful Drop methods call this, and each does so once per word.
    /// </summary>
    void sumar()
    {
        puntos++;
        respuestas.text = puntos.ToString();
    }

}
