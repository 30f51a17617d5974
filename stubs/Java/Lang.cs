/*
 * Stand-in for Java.Lang (Mono.Android), not the real host: number parsing that throws on text
 * that is not a number, as Java's does, and the Math calls the app makes.
 */
using System;
using System.Globalization;

namespace Java.Lang
{
    public class Object { }

    public class NumberFormatException : Exception
    {
        public NumberFormatException(string message) : base(message) { }
    }

    public static class Double
    {
        public static double ParseDouble(string s)
        {
            if (s != null && double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                return value;
            throw new NumberFormatException("For input string: \"" + s + "\"");
        }
    }

    public static class Integer
    {
        public static int ParseInt(string s)
        {
            if (int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var value))
                return value;
            throw new NumberFormatException("For input string: \"" + s + "\"");
        }
    }

    public static class Math
    {
        public static double Sin(double a) => System.Math.Sin(a);
        public static double Cos(double a) => System.Math.Cos(a);
        public static double Sqrt(double a) => System.Math.Sqrt(a);
        public static double Atan2(double y, double x) => System.Math.Atan2(y, x);
    }
}
