/*
 * Lists eight named colours; Black comes first with underlying value zero.
 */
using UnityEngine;
using UnityEngine.UI;

namespace EasyUI.Toast
{
    public enum ToastColor
    {
        Black,
        Red,
        Purple,
        Magenta,
        Blue,
        Green,
        Yellow,
        Orange
    }
}
