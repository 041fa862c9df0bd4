/*
 * Drives the ULOC component through the host's calls via Run and checks the "uLoC" text it stores:
 * counts for a real file, an error after the XML for a missing path, and empty text when PATH
 * holds no program. The last two tests check the InspectionConfig constants and the attributes the
 * host reads.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using components;
using TraceLabSDK;
using TraceLabSDK.Component.Config;
using Xunit;

// One class, so the tests run one at a time: one of them changes PATH.
public class ULOCTests {
	// Joins the component as the host does and returns the unit it stores.
	private static string Run(string path) {
		var uloc = new ULOC(new ComponentLogger());
		((Config)uloc.Configuration).setInspectionFile(new FilePath { Absolute = path });
		uloc.Compute();
		return (string)uloc.Workspace.Load("uLoC");
	}

	[Fact]
	public void ComputeStoresClocCountsAndEchoesThem() {
		string dir = Directory.CreateTempSubdirectory().FullName;
		string file = Path.Combine(dir, "a.cs");
		// Three lines: a comment, a code line and an empty line made by the final pair of
		// newlines, hence blank=1 comment=1 code=1 below.
		File.WriteAllText(file, "// comment\nint x = 1;\n\n");
		var echo = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(echo);
		string report;
		try {
			report = Run(file);
		}
		finally {
			Console.SetOut(stdout);
		}
		Assert.StartsWith("<?xml", report);
		Assert.Contains("<file name=\"" + file + "\" blank=\"1\" comment=\"1\" code=\"1\"", report);
		// The report sits verbatim between the log lines, so it must end in its own newline; line
		// endings are normalised so this holds on Windows too.
		Assert.Equal("Initialized\nAttempt callCommandLine\n" + report + "Standard error: \nCalled callCommandLine\n", echo.ToString().ReplaceLineEndings("\n"));
		Assert.Equal(Config.getOS().ToLowerInvariant(), Config.getOS());
	}

	[Fact]
	public void PathClocCannotReadGivesItsErrorAfterTheXml() {
		string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		string report = Run(missing);
		Assert.StartsWith("<?xml", report);
		Assert.EndsWith("\n1 error:\nUnable to read:  " + missing + "\n", report);
	}

	[Fact]
	public void ClocThatCannotStartStoresEmptyText() {
		string path = Environment.GetEnvironmentVariable("PATH");
		// A new empty directory as the whole PATH leaves no program to start by name.
		Environment.SetEnvironmentVariable("PATH", Directory.CreateTempSubdirectory().FullName);
		try {
			Assert.Equal("", Run(Path.GetTempPath()));
		}
		finally {
			Environment.SetEnvironmentVariable("PATH", path);
		}
	}

	[Fact]
	public void InspectionModes() {
		Assert.Same(InspectionConfig.IndividualFile, InspectionConfig.valueOf("IndividualFile"));
		Assert.Same(InspectionConfig.FullDirectory, InspectionConfig.valueOf("FullDirectory"));
		InspectionConfig[] values = InspectionConfig.values();
		Assert.Equal(new[] { InspectionConfig.IndividualFile, InspectionConfig.FullDirectory }, values);
		// values() must hand out a new array on each call, so this write cannot show in the next
		// call.
		values[0] = InspectionConfig.FullDirectory;
		Assert.Same(InspectionConfig.IndividualFile, InspectionConfig.values()[0]);
		Assert.ThrowsAny<Exception>(() => InspectionConfig.valueOf("Unknown"));
	}

	[Fact]
	public void DescribesItselfToTheHost() {
		var component = typeof(ULOC).GetCustomAttribute<ComponentAttribute>();
		Assert.Equal("ULOC", component.Name);
		Assert.Equal(typeof(Config), component.ConfigurationType);
		Assert.Contains("by language.\n--csv", component.Description);
		// Sorting by IOType puts Input before Output, so the check does not rest on the order
		// reflection returns.
		var specs = typeof(ULOC).GetCustomAttributes<IOSpecAttribute>().OrderBy(spec => spec.IOType).Select(spec => (spec.Name, spec.DataType, spec.IOType));
		Assert.Equal(new[] { ("InputFile", typeof(string), IOSpecType.Input), ("uLoC", typeof(string), IOSpecType.Output) }, specs);
		Assert.Equal("ULOC", typeof(ULOC).GetCustomAttribute<TagAttribute>().Tag);
	}
}
