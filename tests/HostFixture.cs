// Test helper: each test boots a fresh host and runs commands through HostProgram.Execute.
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest
{
    protected HostTest() { HostProgram.Boot(); }

    /// <summary>Runs the command lines in order; returns what they printed.</summary>
    protected static string Do(params string[] lines)
    {
        StringWriter output = new StringWriter();
        foreach (string line in lines) HostProgram.Execute(line, output);
        return output.ToString();
    }
}
