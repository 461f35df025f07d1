using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs typed commands through the host's own command runner and hands back what it logged.
static class Host {
	public static string Run (string commands, Action setup = null) {
		var log = new StringWriter();
		var runner = new Runner(log);
		if (setup != null) setup();
		runner.RunAll(new StringReader(commands));
		return log.ToString();
	}

	// The log from the first line that contains start on.
	public static string After (this string log, string start) {
		int at = log.IndexOf(start);
		Assert.True(at >= 0, "missing: " + start);
		return log.Substring(at);
	}
}
