// The start's device: runs the frames and passes on clicks, contacts, touches, keys and the screen size, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads one command line at a time: Split breaks it into words, Run dispatches on the first word,
/// and the handlers run Engine frames, raise the touch and joystick events, set the screen size, or
/// find scene objects by name so they can be sent messages, changed or printed.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Exceptions of any type other than the four caught below reach the caller. A missing word
    /// throws ArgumentOutOfRangeException, which derives from ArgumentException, so a short line
    /// such as "send Player" is reported rather than fatal.
    /// </summary>
    public static void Execute(string line)
    {
        List<string> words = Split(line.Trim());
        // The test is made on the first word after splitting, so a quoted first word that begins
        // with # also makes the line a comment.
        if (words.Count == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        try
        {
            Run(words);
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException || e is OverflowException)
        {
            Console.WriteLine("Cannot run '" + line.Trim() + "': " + e.Message);
        }
    }

    private static void Run(List<string> words)
    {
        switch (words[0])
        {
            case "wait":
                // Engine.Run rounds to whole frames of 1/60 s, so "wait 0.5" runs 30 frames and
                // "wait 0.001" runs none.
                Engine.Run(Number(words[1]));
                break;
            case "send":
                Send(words[1], words[2], words.Count > 3 ? words[3] : null);
                break;
            case "set":
                Set(words[1], words[2], words[3]);
                break;
            case "show":
                Show(words[1]);
                break;
            case "key":
                // Enum.Parse matches the KeyCode name case-sensitively. The key counts as pressed
                // only during the next frame, when Engine.Frame moves it into keysDown.
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "touch":
                // Only deltaPosition is filled; every other gesture field keeps its default.
                EasyTouch.On_TouchDown?.Invoke(new Gesture { deltaPosition = new Vector2(Number(words[1]), Number(words[2])) });
                break;
            case "touchup":
                EasyTouch.On_TouchUp?.Invoke(new Gesture());
                break;
            case "joystick":
                EasyJoystick.On_JoystickMove?.Invoke(new MovingJoystick { joystickName = words[1], joystickAxis = new Vector2(Number(words[2]), Number(words[3])) });
                break;
            case "joystickend":
                EasyJoystick.On_JoystickMoveEnd?.Invoke(new MovingJoystick { joystickName = words[1] });
                break;
            case "screen":
                Screen.width = int.Parse(words[1]);
                Screen.height = int.Parse(words[2]);
                break;
            case "load":
                Application.LoadLevel(words[1]);
                break;
            case "pref":
                // The key is printed both as an int reading and as a float reading, whichever type
                // it was stored with.
                Console.WriteLine(words[1] + " int=" + PlayerPrefs.GetInt(words[1]) + " float=" + Text(PlayerPrefs.GetFloat(words[1])));
                break;
            default:
                // Thrown as ArgumentException so that Execute reports an unknown command in the
                // same way as a bad argument.
                throw new ArgumentException("unknown command");
        }
    }

    /// <summary>
    /// Splits on double quotes first. Odd-numbered pieces lay inside quotes and are kept whole,
    /// spaces and empty strings included; the other pieces are split on spaces with empty pieces
    /// dropped. So set Player "my name" x gives set, Player, my name and x. An unmatched quote
    /// makes the rest of the line one word, and tabs do not separate words.
    /// </summary>
    private static List<string> Split(string line)
    {
        List<string> words = new List<string>();
        string[] parts = line.Split('"');
        for (int i = 0; i < parts.Length; i++)
        {
            if (i % 2 == 1)
            {
                words.Add(parts[i]);
            }
            else
            {
                words.AddRange(parts[i].Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
        }
        return words;
    }

    private static float Number(string text)
    {
        // The invariant culture makes '.' the decimal point in any locale, so "1.5" is always 1.5.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static GameObject Lookup(string name)
    {
        // GameObject.Find is tried first. If it gives nothing, the first scene object with exactly
        // that name is taken, whether it is active or not.
        return GameObject.Find(name) ?? Engine.SceneObjects.FirstOrDefault(go => go.name == name);
    }

    private static void Send(string name, string method, string argument)
    {
        // Unlike set and show, this command has no fallback to Lookup.
        GameObject target = GameObject.Find(name);
        if (!target)
        {
            throw new ArgumentException("no active object '" + name + "'");
        }
        // The method is looked up only to learn its parameter type: it is the first method of that
        // name with one parameter on any Behaviour of the target. A text of 5 is sent as the int 5
        // to a method that takes an int. With no such method, the raw text, or null, goes to
        // SendMessage.
        MethodInfo receiver = target.GetComponents<Behaviour>()
            .SelectMany(b => b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == 1);
        object value = argument == null || receiver == null ? argument : Convert(argument, receiver.GetParameters()[0].ParameterType);
        target.SendMessage(method, value);
    }

    /// <summary>
    /// Walks the components in order. On the first component that has one, it sets a public field
    /// of that name, or else a writable public property. A missing object or member ends in
    /// ArgumentException.
    /// </summary>
    private static void Set(string name, string member, string text)
    {
        GameObject target = Lookup(name);
        // A missing object gives an empty array, so the loop is skipped and the error below is
        // thrown.
        foreach (Component component in target ? target.GetComponents<Component>() : new Component[0])
        {
            FieldInfo field = component.GetType().GetField(member);
            PropertyInfo property = component.GetType().GetProperty(member);
            if (field != null)
            {
                field.SetValue(component, Convert(text, field.FieldType));
                return;
            }
            if (property != null && property.CanWrite)
            {
                property.SetValue(component, Convert(text, property.PropertyType));
                return;
            }
        }
        throw new ArgumentException("no member '" + member + "' on '" + name + "'");
    }

    /// <summary>
    /// For a GameObject or Component type, the text is read as an object name and found through
    /// Lookup; the result is null when no object or component matches. Enums are parsed by
    /// case-sensitive name. Everything else goes through ChangeType, so "0.5" becomes a float,
    /// while a type such as Vector3 throws InvalidCastException, which Execute reports.
    /// </summary>
    private static object Convert(string text, Type type)
    {
        if (type == typeof(GameObject))
        {
            return Lookup(text);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            GameObject go = Lookup(text);
            return go ? go.GetComponent(type) : null;
        }
        if (type.IsEnum)
        {
            return Enum.Parse(type, text);
        }
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Prints the object and, for each component, the public instance fields and the non-indexed
    /// properties declared on its class and on its base classes down to Component.
    /// </summary>
    private static void Show(string name)
    {
        GameObject go = Lookup(name);
        if (!go)
        {
            throw new ArgumentException("no object '" + name + "'");
        }
        Console.WriteLine(go.name + " active=" + go.activeInHierarchy);
        foreach (Component component in go.GetComponents<Component>())
        {
            List<string> values = new List<string>();
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                foreach (MemberInfo member in type.GetFields(flags).Cast<MemberInfo>().Concat(type.GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0)))
                {
                    FieldInfo field = member as FieldInfo;
                    object value = field != null ? field.GetValue(component) : ((PropertyInfo)member).GetValue(component);
                    // Only strings, enums and value types are printed; object references and
                    // arrays are left out.
                    if (value is string || value is Enum || value is ValueType)
                    {
                        values.Add(member.Name + "=" + Text(value));
                    }
                }
            }
            Console.WriteLine("  " + component.GetType().Name + " " + string.Join(" ", values));
        }
    }

    private static string Text(object value)
    {
        // With the invariant culture, a float prints with '.' in any locale, which matches what
        // Number parses.
        return System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
