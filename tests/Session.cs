using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with an empty world, a fresh data folder and its own log.
public abstract class Session : IDisposable
{
	/// <summary>
	/// Kept so Dispose can put the process's standard error back after the test.
	/// </summary>
	readonly TextWriter error = Console.Error;
	protected readonly StringWriter log = new StringWriter();

	protected Session()
	{
		// A new temporary folder per test, so saved data never carries over between tests.
		Application.persistentDataPath = Directory.CreateTempSubdirectory("torrotia").FullName;
		// Output written to standard error lands in log, where tests read it.
		Console.SetError(log);
		Host.Reset();
	}

	public void Dispose() { Console.SetError(error); }

	protected static string[] Lines(string screen, string start) { return screen.Split('\n').Where(l => l.StartsWith(start)).ToArray(); }

	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
