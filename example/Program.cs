/*
 * Drives the game from text commands: Main starts the scene and hands each line of the named file,
 * or of standard input, to Commands.Run. Run splits the line into words and dispatches on the
 * first word. The call, get and set commands find their target by object path and component name,
 * reach members by reflection and turn text arguments into typed values with Convert. Run catches
 * each line's errors, so the lines after a failing one still run.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The start: builds the scene, then runs the loop and delivers the input read from the file named
/// as the argument, or from standard input, one command a line.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scene.Start();
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		for (string line; (line = input.ReadLine()) != null;) Commands.Run(line);
	}
}

/// <summary>
/// frames N | wait SECONDS | call PATH COMPONENT METHOD [ARG...] | set PATH COMPONENT MEMBER VALUE |
/// get PATH COMPONENT MEMBER[.MEMBER...]. PATH `-` names a static class; COMPONENT `GameObject` the
/// object itself.
/// </summary>
public static class Commands
{
	/// <summary>
	/// Public and non-public, instance and static, so private fields and the static members of
	/// classes such as GlobalVariables can be reached.
	/// </summary>
	const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

	/// <summary>Runs one command; returns what `get` or `call` printed, else null.</summary>
	public static string Run(string line)
	{
		// Example: set Canvas/Popup Text text "Saved now" gives the words set, Canvas/Popup, Text,
		// text and Saved now.
		string[] w = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		// Blank lines and lines starting with # are skipped without being echoed.
		if (w.Length == 0 || w[0].StartsWith("#")) return null;
		Console.WriteLine("> " + line);
		try
		{
			switch (w[0])
			{
				case "frames": for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame(); return null;
				case "wait": Engine.Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); return null;
				case "call": return Call(w);
				case "set": return Set(w);
				case "get": return Print(Get(w));
			}
			Console.WriteLine("unknown command: " + w[0]);
		}
		catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		return null;
	}

	/// <summary>
	/// Any enumerable except a string prints as a bracketed list, e.g. a list holding 2 and 10
	/// prints [2, 10].
	/// </summary>
	static string Print(object value)
	{
		string text = value == null ? "null" : value is IEnumerable && !(value is string) ? "[" + string.Join(", ", ((IEnumerable)value).Cast<object>()) + "]" : value.ToString();
		Console.WriteLine(text);
		return text;
	}

	/// <summary>
	/// Matches the simple name only and takes the first hit, searching the game's assembly, then
	/// the engine's, then every loaded one; no match throws, and Run reports it as an error.
	/// </summary>
	static Type FindType(string name)
	{
		return new[] { typeof(GlobalVariables).Assembly, typeof(GameObject).Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies()).SelectMany(a => a.GetTypes()).First(t => t.Name == name);
	}

	/// <summary>
	/// The first segment is found with GameObject.Find and the rest beneath it with transform.Find,
	/// e.g. Canvas/Load/Holder finds Canvas, then Load/Holder below it.
	/// </summary>
	static GameObject Resolve(string path)
	{
		string[] parts = path.Split('/');
		GameObject go = GameObject.Find(parts[0]);
		return parts.Length == 1 ? go : go.transform.Find(string.Join("/", parts.Skip(1))).gameObject;
	}

	static object Target(string path, string component)
	{
		// A null target makes Call, Get and Set use the static members of the class named by the
		// component word.
		if (path == "-") return null;
		GameObject go = Resolve(path);
		return component == "GameObject" ? go : go.GetComponent(FindType(component));
	}

	static object Convert(string text, Type type)
	{
		// Each comma-separated piece becomes a float, or 0 if it does not parse, so 1,x gives 1
		// and 0.
		float[] v = text.Split(',').Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0).ToArray();
		if (type == typeof(Vector2)) return new Vector2(v[0], v[1]);
		if (type == typeof(Vector3)) return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
		if (type == typeof(PointerEventData)) return new PointerEventData { delta = new Vector2(v[0], v.Length > 1 ? v[1] : 0) };
		if (typeof(GameObject) == type) return Resolve(text);
		if (typeof(Component).IsAssignableFrom(type)) return Resolve(text).GetComponent(type);
		return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static string Call(string[] w)
	{
		object target = Target(w[1], w[2]);
		Type type = target == null ? FindType(w[2]) : target.GetType();
		string[] args = w.Skip(4).ToArray();
		MethodInfo method = type.GetMethods(All).First(m => m.Name == w[3] && m.GetParameters().Length >= args.Length);
		// A missing PointerEventData parameter gets an empty one; any other missing parameter gets
		// null, which Invoke turns into the default for a value type.
		object[] values = method.GetParameters().Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.ParameterType == typeof(PointerEventData) ? new PointerEventData() : null).ToArray();
		object result = method.Invoke(target, values);
		return method.ReturnType == typeof(void) ? null : Print(result);
	}

	static object Member(object target, Type type, string name, object value = null, bool set = false)
	{
		// Numeric names index lists and other names are looked up as dictionary keys, e.g.
		// listSaveItem.0 takes the first saved item; both only read, even for set.
		if (target is IList && int.TryParse(name, out int index)) return ((IList)target)[index];
		if (target is IDictionary && ((IDictionary)target).Contains(name)) return ((IDictionary)target)[name];
		for (; type != null; type = type.BaseType)
		{
			FieldInfo f = type.GetField(name, All | BindingFlags.DeclaredOnly);
			PropertyInfo p = type.GetProperty(name, All | BindingFlags.DeclaredOnly);
			if (set && f != null) f.SetValue(target, Convert((string)value, f.FieldType));
			else if (set && p != null) p.SetValue(target, Convert((string)value, p.PropertyType));
			else if (f != null) return f.GetValue(target);
			else if (p != null) return p.GetValue(target);
			if (f != null || p != null) return null;
		}
		throw new MissingMemberException(name);
	}

	static object Get(string[] w)
	{
		object value = Target(w[1], w[2]);
		Type type = value == null ? FindType(w[2]) : value.GetType();
		foreach (string name in w[3].Split('.'))
		{
			value = Member(value, type, name);
			// A null value leaves no type, so any further name after it throws
			// MissingMemberException.
			type = value == null ? null : value.GetType();
		}
		return value;
	}

	static string Set(string[] w)
	{
		object target = Target(w[1], w[2]);
		Member(target, target == null ? FindType(w[2]) : target.GetType(), w[3], w[4], true);
		return null;
	}
}
