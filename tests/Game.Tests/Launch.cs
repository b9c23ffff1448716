using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, with saved preferences of its own, and plays typed commands.
public class Launch : IDisposable
{
	public readonly string prefs = Path.GetTempFileName();
	StringWriter output;

	public Launch()
	{
		PlayerPrefs.path = prefs;
	}

	// The scripts' static fields as a new process has them, before any script has run.
	static readonly (FieldInfo field, object value)[] fresh = typeof(GameManagerScript).Assembly.GetTypes()
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => { RuntimeHelpers.RunClassConstructor(t.TypeHandle); return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic); })
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, f.GetValue(null))).ToArray();

	// A new launch: every object gone and the scripts' static state as a new process has it.
	public Launch Start()
	{
		foreach ((FieldInfo field, object value) in fresh) field.SetValue(null, value);
		Engine.Reset();
		Input.mousePosition = Vector3.zero;
		output = new StringWriter();
		Console.SetOut(output);
		GameConsole.Start();
		return this;
	}

	public Launch Do(params string[] commands)
	{
		foreach (string command in commands) GameConsole.Run(command);
		return this;
	}

	public string Printed { get { return output.ToString(); } }

	public GUIDrawn Drawn(string text) { return GUI.drawn.First(d => d.text == text); }

	public bool Shows(string text) { return GUI.drawn.Any(d => d.text == text); }

	public Launch Click(string text)
	{
		Rect rect = Drawn(text).rect;
		return Do(FormattableString.Invariant($"click {rect.x + rect.width / 2} {rect.y + rect.height / 2}"));
	}

	public Launch Play()
	{
		return Click("Play");
	}

	public EnemyScript[] Targets
	{
		get { return UnityEngine.Object.FindObjectsOfType(typeof(EnemyScript)).Cast<EnemyScript>().Where(e => e.renderer.enabled).ToArray(); }
	}

	// A target with no other near it, so that a shot at it hits it alone.
	public EnemyScript LoneTarget()
	{
		for (int i = 0; i < 100; i++, Do("wait 0.2"))
			foreach (EnemyScript target in Targets)
				if (Targets.All(other => other == target || (other.transform.position - target.transform.position).magnitude > 3)) return target;
		throw new InvalidOperationException("no lone target");
	}

	public Transform Player { get { return GameObject.Find("Player").transform; } }

	// Turns the view onto a point with one frame of mouse movement.
	public Launch AimAt(Vector3 point)
	{
		Vector3 local = Player.parent.InverseTransformPoint(point) - Player.localPosition;
		double yaw = Math.Atan2(local.x, local.z) * 180 / Math.PI;
		double pitch = Math.Atan2(local.y, Math.Sqrt(local.x * local.x + local.z * local.z)) * 180 / Math.PI;
		double perUnit = 15 * PlayerScript.aimSensitivity;
		return Do(FormattableString.Invariant($"look {(yaw - Angle(Player.localEulerAngles.y)) / perUnit} {(pitch + Angle(Player.localEulerAngles.x)) / perUnit}"));
	}

	public static double Angle(float degrees)
	{
		return degrees > 180 ? degrees - 360 : degrees;
	}

	public void Dispose()
	{
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		File.Delete(prefs);
	}
}
