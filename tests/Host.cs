using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs typed commands through the host's own command runner and hands back what it logged.
static class Host {
	static Runner runner;
	static StringWriter log;

	public static string Run (string commands, Action setup = null) {
		log = new StringWriter();
		runner = new Runner(log);
		if (setup != null) setup();
		More(commands);
		return log.ToString();
	}

	// More commands to the same run; what they logged, which holds no error.
	public static string More (string commands) {
		int from = log.ToString().Length;
		runner.RunAll(new StringReader(commands));
		string said = log.ToString().Substring(from);
		Assert.DoesNotContain("error:", said);
		return said;
	}

	public static UnityEngine.Transform Get (string name) { return Runner.Find(name).transform; }

	// Asserts that the log holds each of parts.
	public static void Has (this string log, params string[] parts) {
		foreach (var part in parts) Assert.Contains(part, log);
	}

	// The log from the first line that contains start on.
	public static string After (this string log, string start) {
		int at = log.IndexOf(start);
		Assert.True(at >= 0, "missing: " + start);
		return log.Substring(at);
	}
}
