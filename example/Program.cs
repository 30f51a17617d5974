/*
 * Starts PokeNotify on the stand-in phone and does the user's part, no more. Arguments NAME=VALUE
 * are the extras of a tapped alert (whole numbers as int, other numbers as double, the rest as
 * text); none means a launch from the home screen. Then one command a line on standard input, the
 * screen printed after each. The phone keeps its data in $PHONE_DATA, by default ./phone-data.
 */
using System.Globalization;
using Android.OS;
using StandIn;

Bundle extras = null;
foreach (var pair in args)
{
    extras ??= new Bundle();
    var (name, value) = (pair[..pair.IndexOf('=')], pair[(pair.IndexOf('=') + 1)..]);
    if (int.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var whole))
        extras.PutInt(name, whole);
    else if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
        extras.PutDouble(name, number);
    else
        extras.PutString(name, value);
}

var phone = new Phone(typeof(PokeNotify.MainActivity).Assembly, Environment.GetEnvironmentVariable("PHONE_DATA") ?? "phone-data");
int opened = 0, logged = 0;
void Show()
{
    Console.Write(phone.Screen());
    foreach (var uri in phone.Opened.Skip(opened))
        Console.WriteLine("opened " + uri);
    foreach (var line in phone.Log.Skip(logged))
        Console.WriteLine("log " + line);
    (opened, logged) = (phone.Opened.Count, phone.Log.Count);
    Console.WriteLine();
}

phone.Launch(extras);
Show();
string input;
while ((input = Console.ReadLine()) != null)
{
    var word = input.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (word.FirstOrDefault())
        {
            case null: continue;
            case "tap": phone.Tap(word[1]); break;
            case "slide": phone.Slide(word[1], float.Parse(word[2], CultureInfo.InvariantCulture), float.Parse(word[3], CultureInfo.InvariantCulture)); break;
            case "ok": phone.Ok(); break;
            case "cancel": phone.Cancel(); break;
            case "gps" when word[1] == "off": phone.SetGps(false); break;
            case "gps" when word[1] == "on": phone.SetGps(true); break;
            case "gps": phone.Gps(double.Parse(word[1], CultureInfo.InvariantCulture), double.Parse(word[2], CultureInfo.InvariantCulture)); break;
            case "back": phone.Back(); Show(); return;
            default: Console.WriteLine("commands: tap VIEW, slide VIEW LEFT RIGHT, ok, cancel, gps LAT LON, gps off, gps on, back"); continue;
        }
    }
    catch (Exception e) when (e is ArgumentException or IndexOutOfRangeException or FormatException)
    {
        Console.WriteLine(e.Message);
        continue;
    }
    Show();
}
phone.Back();
Show();
