/*
 * Zero-pads to a fixed digit count: (7, 2) gives "07" and (123, 2) gives "23".
 */
using UnityEngine;

public class Utils
{
    public static string getDigitsNumber(int number, int digits)
    {
        if (digits == 0)
        {
            return "";
        }
        return getDigitsNumber(number / 10, digits - 1) + number % 10;
    }
}
