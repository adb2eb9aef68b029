// Stand-in for the EasyUI Toast asset (its ToastColor is in src/EasyUI/Toast): a toast is printed as
// a line when it is shown.
using System;

namespace EasyUI.Toast
{
    public static class Toast
    {
        public static void Show(string text, float seconds, ToastColor color)
        {
            Console.WriteLine($"toast ({color}, {seconds} s): {text}");
        }
    }
}
