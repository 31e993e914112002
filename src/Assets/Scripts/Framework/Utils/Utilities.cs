using System;
using System.Globalization;
using UnityEngine;

public static class Utilities
{
    public static Color ToColor(this string hex)
    {
        Color32 c = ToColor32(hex);
        return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    // "#RRGGBB" or "#RRGGBBAA", the '#' optional
    public static Color32 ToColor32(this string hex)
    {
        hex = hex.TrimStart('#');
        byte Part(int i) => byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber);
        return new Color32(Part(0), Part(1), Part(2), hex.Length >= 8 ? Part(3) : (byte)255);
    }

    // the text of DateTime.ToString(); empty or unreadable text gives DateTime.MinValue
    public static DateTime ToDateTime(this string text)
    {
        return DateTime.TryParse(text, out var date) ? date : DateTime.MinValue;
    }

    public static int ToInt(string text)
    {
        return int.TryParse(text, out var value) ? value : 0;
    }

    public static int ToInt(this float value)
    {
        return MathUtils.ToInt(value);
    }
}
