using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Cycles through the colour dictionary with left and right buttons, showing each colour on an
/// image and its name on a label.
/// </summary>
public class ColorChanger : MonoBehaviour
{
    public Image colorImage;
    public TextMeshProUGUI colorText;

    /// <summary>
    /// Starts at 0, so the first dictionary entry is shown on Start; kept within 0 to Count - 1 by
    /// the wrap checks below.
    /// </summary>
    private int currentIndex;

    // Diccionario de colores
    private Dictionary<string, Color> colorDictionary = new Dictionary<string, Color>()
    {
        {"Bunchikônke", Color.white },
        {"Akáni", Color.yellow},
        {"Chusuasi", Color.blue},
        {"Amakua", Color.red},
        {"Yikánka", new Color(1f, 0.5f, 0f)},
        {"Uôzi", new Color(0.5f, 0f, 1f)},
        {"Atahkáye", Color.green},
        {"Niakônke", Color.black}
    };

    private void Start()
    {
        // Inicializar el color y el texto
        UpdateColor();
    }

    // Método para el botón izquierdo
    public void OnLeftButtonClick()
    {
        // Disminuir el índice actual
        currentIndex--;
        if (currentIndex < 0)
        {
            // Wraps from the first entry to the last, so with 8 colours index -1 becomes 7.
            currentIndex = colorDictionary.Count - 1;
        }

        // Actualizar el color y el texto
        UpdateColor();
    }

    // Método para el botón derecho
    public void OnRightButtonClick()
    {
        // Aumentar el índice actual
        currentIndex++;
        if (currentIndex >= colorDictionary.Count)
        {
            // Wraps from the last entry back to the first, so with 8 colours index 8 becomes 0.
            currentIndex = 0;
        }

        // Actualizar el color y el texto
        UpdateColor();
    }

    private void UpdateColor()
    {
        // Obtener el nombre del color correspondiente al índice
        string colorName = GetColorNameByIndex(currentIndex);

        // Obtener el color correspondiente al nombre
        Color color = colorDictionary[colorName];

        // Actualizar el color de la imagen y el texto del color
        colorImage.color = color;
        colorText.text = colorName;
    }

    /// <summary>
    /// Walks the dictionary in enumeration order to find the key at a position, so display order
    /// follows that order rather than anything stored with the entry.
    /// </summary>
    private string GetColorNameByIndex(int index)
    {
        int i = 0;
        foreach (var pair in colorDictionary)
        {
            if (i == index)
            {
                return pair.Key;
            }
            i++;
        }

        // The wrap checks keep the index in range, so this return is only reached for an
        // out-of-range index.
        return string.Empty; // Si no se encuentra un color correspondiente al índice, se devuelve una cadena vacía
    }
}
