/*
 * Builds each scene of the game in code and registers the builders by scene name. Host.Load clears
 * the object list and then calls a builder, and every GameObject made inside it joins
 * Host.objects, so a builder only creates objects and wires script fields to them. Objeto places
 * and parents a new object, and Con, Texto, Sonido and Panel each add a component, a label, a
 * named sound or a panel with a child label. Each builder ends with a ControlladorScene object
 * whose sceneName it sets.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code, with only the objects that the scripts use. Sounds are named
/// placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>The body words, as lvlCuerpo and lvlCuerpoFin name them.</summary>
    public static readonly string[] Words =
        { "Chakúku", "ihangône", "Kukkuá", "Gula", "Kumáne", "Kôsa", "Bukúhkôna", "Dukakána", "Gûna", "Kohkába", "Michiuña", "Uhma" };

    /// <summary>
    /// Program.Start and Host.Load accept only the names registered here; Program.Start refuses any
    /// other name and Host.Load throws for it.
    /// </summary>
    public static void Register()
    {
        Host.scenes["Menu"] = Menu;
        Host.scenes["Colores"] = Colores;
        Host.scenes["Numeros"] = Numeros;
        Host.scenes["Cuerpo"] = Cuerpo;
        Host.scenes["NivelColores"] = NivelColores;
        Host.scenes["NivelNumeros"] = NivelNumeros;
        Host.scenes["NivelCuerpo"] = NivelCuerpo;
    }

    static GameObject Objeto(string name, float x, float y, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0f);
        // With no parent the object is active on its own; with one, activeInHierarchy follows the
        // parent, so hiding a panel also hides its label.
        o.transform.parent = parent?.transform;
        return o;
    }

    /// <summary>
    /// Each call makes a separate object named after the component's role, and GameObject.Find and
    /// the click command look objects up by that name.
    /// </summary>
    static T Con<T>(string name, float x = 0f, float y = 0f) where T : Component, new() => Objeto(name, x, y).AddComponent<T>();

    static TextMeshProUGUI Texto(string name, float x, float y, string text = "", GameObject parent = null)
    {
        TextMeshProUGUI label = Objeto(name, x, y, parent).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// AudioSource.Play prints only this name, so a test sees it as a line such as "sound:
    /// cambiar".
    /// </summary>
    static AudioClip Sonido(string name) => new AudioClip { name = name };

    /// <summary>A hidden panel with a label on it, shown by the level at its end.</summary>
    static GameObject Panel(string name, string labelName, out TextMeshProUGUI label)
    {
        GameObject panel = Objeto(name, 0f, 0f);
        panel.AddComponent<Image>();
        label = Texto(labelName, 0f, 0f, "", panel);
        return panel;
    }

    static void Controlador(string sceneName) => Con<ControlladorScene>("ControlladorScene").sceneName = sceneName;

    static void Menu()
    {
        TextMeshProUGUI total = Texto("puntosGlobales", 0f, 300f);
        // The same label that shows the total is handed to guardar_puntos, and the tests read this
        // label's text as the total.
        total.gameObject.AddComponent<guardar_puntos>().textMeshPro = total;
        Controlador("salir");
    }

    static void Colores()
    {
        ColorChanger changer = Con<ColorChanger>("ColorChanger");
        changer.colorImage = Con<Image>("colorImage");
        changer.colorText = Texto("colorText", 0f, -200f);
        Controlador("Menu");
    }

    static void Numeros()
    {
        NumberChange change = Con<NumberChange>("NumberChange");
        change.Number = Texto("Number", 0f, 0f);
        change.Texto = Texto("Texto", 0f, -200f);
        Controlador("Menu");
    }

    static void Cuerpo()
    {
        AudioSource audio = Con<AudioSource>("audio");
        AudioClip cambiar = Sonido("cambiar");
        for (int i = 0; i < Words.Length; i++)
        {
            // Word i sits at y = 600 − 50·i, so the twelve rows run from 600 down to 50; the name
            // and the text are both the word, so a command can name the label by what it shows.
            TextMeshProUGUI label = Texto(Words[i], 0f, 600f - 50f * i, Words[i]);
            lvlCuerpo panel = label.gameObject.AddComponent<lvlCuerpo>();
            panel.textMeshPro = label;
            // All twelve labels share this one clip and the single AudioSource made above.
            panel.cambiar = cambiar;
            panel.audioSource = audio;
        }
        Controlador("Menu");
    }

    static void NivelColores()
    {
        GameObject person = Objeto("person", -5f, -3f);
        scr_personaje personaje = person.AddComponent<scr_personaje>();
        person.AddComponent<Rigidbody2D>();
        personaje.audioSource = person.AddComponent<AudioSource>();
        personaje.jumpSound = Sonido("salto");
        TextMeshProAppearing quiz = person.AddComponent<TextMeshProAppearing>();
        // Each script reaches its own AudioSource through its field; GetComponent<AudioSource> on
        // this object would return only the first one added.
        quiz.audioSource = person.AddComponent<AudioSource>();
        quiz.correcSound = Sonido("correcto");
        quiz.wrongSound = Sonido("incorrecto");

        GameObject sprite = Objeto("sprite", -5f, -3f);
        sprite.AddComponent<Animator>();
        sprite.AddComponent<animacion>();
        Con<SpriteRenderer>("ground", 0f, -4f).gameObject.tag = "Ground";

        quiz.correctOptionButtons = new GameObject[3];
        quiz.wrongOptionButtons = new GameObject[3];
        quiz.leftImageRenderers = new SpriteRenderer[3];
        quiz.rightImageRenderers = new SpriteRenderer[3];
        for (int i = 0; i < 3; i++)
        {
            // Pair i puts its left sprite at x = 6i − 2 and its right sprite at 6i + 2: pair 0 at
            // −2 and 2, pair 1 at 4 and 8, pair 2 at 10 and 14.
            quiz.leftImageRenderers[i] = Con<SpriteRenderer>("izquierda" + (i + 1), 6f * i - 2f, 0f);
            quiz.rightImageRenderers[i] = Con<SpriteRenderer>("derecha" + (i + 1), 6f * i + 2f, 0f);
            // The left sprites are the correct answers and the right ones the wrong answers, all
            // tagged Respuestas.
            quiz.correctOptionButtons[i] = quiz.leftImageRenderers[i].gameObject;
            quiz.wrongOptionButtons[i] = quiz.rightImageRenderers[i].gameObject;
            quiz.correctOptionButtons[i].tag = quiz.wrongOptionButtons[i].tag = "Respuestas";
        }
        quiz.textMeshPro = Texto("pregunta", 0f, 4f);
        quiz.textRespuestas = Texto("respuestas", 8f, 4f, "0");
        quiz.victoria = Panel("victoria", "puntos", out quiz.puntos);
        Con<SpriteRenderer>("bean", 2f, -3f).gameObject.AddComponent<controllerbean>();
        Controlador("Menu");
    }

    static void NivelNumeros()
    {
        lvlNumber level = Con<lvlNumber>("lvlNumber");
        level.instruccion = Texto("instruccion", 0f, 4f, "Toca el número de la palabra");
        level.numero = Texto("numero", 0f, 3f);
        level.image1 = Con<Image>("imagen1", -2f, -3.5f).transform;
        level.image2 = Con<Image>("imagen2", 2f, -3.5f).transform;
        level.leftImage = Texto("izquierda", -2f, -1f);
        level.rightImage = Texto("derecha", 2f, -1f);
        level.respuestas = Texto("respuestas", 8f, 4f, "0");
        level.victoria = Panel("victoria", "puntos", out level.puntos);
        level.audioSource = level.gameObject.AddComponent<AudioSource>();
        level.correcSound = Sonido("correcto");
        level.wrongSound = Sonido("incorrecto");
        Controlador("Menu");
    }

    static void NivelCuerpo()
    {
        lvlCuerpoFin level = Con<lvlCuerpoFin>("lvlCuerpoFin");
        for (int i = 0; i < Words.Length; i++)
        {
            // Each word at the left, and its slot at the right in another row.
            typeof(lvlCuerpoFin).GetField(Words[i]).SetValue(level, Texto(Words[i], 150f, 650f - 50f * i, Words[i]).gameObject);
            // Slot rows use 5·i mod 12, which visits each of 0 to 11 once because 5 and 12 share
            // no factor, so the slots are the word rows reordered: word 1 (y 600) gets its slot at
            // 400, word 2 (550) at 150, and word 3 (500) at 500.
            Image slot = Con<Image>(Words[i] + "Black", 700f, 650f - 50f * (i * 5 % 12));
            slot.color = Color.black;
            // The field is looked up by the word plus Black; for a word with no such public field,
            // GetField returns null and the call throws.
            typeof(lvlCuerpoFin).GetField(Words[i] + "Black").SetValue(level, slot.gameObject);
        }
        level.blockPanel = Con<Image>("blockPanel").gameObject;
        // It is inactive from the start, so the host neither starts nor updates it and Print
        // leaves it out.
        level.blockPanel.SetActive(false);
        level.PausePanel = Panel("panelFinal", "total", out level.total);
        level.respuestas = Texto("respuestas", 900f, 700f, "0");
        level.source = level.gameObject.AddComponent<AudioSource>();
        level.correct = new[] { Sonido("correcto1"), Sonido("correcto2"), Sonido("correcto3") };
        level.incorrect = Sonido("incorrecto");
        Timer timer = Con<Timer>("Timer", 450f, 700f);
        timer.text = timer.gameObject.AddComponent<TextMeshProUGUI>();
        Controlador("Menu");
    }
}
