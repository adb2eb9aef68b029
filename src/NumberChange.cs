using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Cycles through the number words with left and right buttons, showing the digit and its word.
/// </summary>
public class NumberChange : MonoBehaviour
{
    public TextMeshProUGUI Number;
    public TextMeshProUGUI Texto;
    /// <summary>
    /// Starts at 0, so the first entry is shown on Start; kept within 0 to Count - 1 by the wrap
    /// checks.
    /// </summary>
    private int currentIndex;

    // Diccionario de números
    private Dictionary<string, int> numberDictionary = new Dictionary<string, int>()
    {
        {"Ijkwa", 1 },
        {"Moga", 2},
        {"Mewa", 3},
        {"Makegwa", 4},
        {"Achigwa", 5},
        {"Jingwa", 6},
        {"Kûga", 7},
        {"Ambigwa", 8},
        {"Ihkagwa", 9},
        {"Ugwa", 10}
    };

    private void Start()
    {
        // Inicializar el número y el texto
        UpdateNumber();
    }

    // Método para el botón izquierdo
    public void OnLeftButtonClick()
    {
        // Disminuir el índice actual
        currentIndex--;
        if (currentIndex < 0)
        {
            // Wraps from the first entry to the last, so with 10 words index -1 becomes 9.
            currentIndex = numberDictionary.Count - 1;
        }

        // Actualizar el número y el texto
        UpdateNumber();
    }

    // Método para el botón derecho
    public void OnRightButtonClick()
    {
        // Aumentar el índice actual
        currentIndex++;
        if (currentIndex >= numberDictionary.Count)
        {
            // Wraps from the last entry back to the first, so with 10 words index 10 becomes 0.
            currentIndex = 0;
        }

        // Actualizar el número y el texto
        UpdateNumber();
    }

    private void UpdateNumber()
    {
        // Obtener el nombre del número correspondiente al índice
        string numberName = GetNumberNameByIndex(currentIndex);

        // Obtener el número correspondiente al nombre
        int numberValue = numberDictionary[numberName];

        // Actualizar el número y su nombre
        Number.text = numberValue.ToString();
        Texto.text = numberName;
    }

    /// <summary>
    /// Walks the dictionary in enumeration order to find the key at a position, so the order shown
    /// follows that order.
    /// </summary>
    private string GetNumberNameByIndex(int index)
    {
        int i = 0;
        foreach (var pair in numberDictionary)
        {
            if (i == index)
            {
                return pair.Key;
            }
            i++;
        }

        // The wrap checks keep the index in range, so this return is only reached for an
        // out-of-range index.
        return string.Empty; // Si no se encuentra un número correspondiente al índice, se devuelve una cadena vacía
    }
}
