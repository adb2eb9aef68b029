/*
 * Counts the static time down from 60 every frame, shows it rounded and turns it red from ten
 * down; other scripts read Timer.time.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
    public TextMeshProUGUI text;
    public static float time;

    void Start()
    {
        time = 60f;
    }

    void Update()
    {
        time -= Time.deltaTime;
        text.text = Mathf.Round(time).ToString();
        if(time <= 10)
        {
            text.color = Color.red;
        }
        if (time <= 0)
        {
            text.text = "0";
        }
    }
}
