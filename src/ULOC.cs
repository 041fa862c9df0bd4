/*
 * Runs an external program on a configured inspection path and hands its text output to the
 * workflow. The host builds ULOC with a logger, and the constructor attaches a Config whose
 * inspection file must be filled in before Compute runs. Compute calls callCommandLine, which
 * picks the program path from the OS name, starts the process with fixed arguments plus the file
 * path, and joins its standard output and then its standard error into one string. Compute then
 * stores that string in the workspace under "uLoC". InspectionConfig is a Java-style enum with two
 * constants.
 */
using System;

using TraceLabSDK;
using TraceLabSDK.Component.Config;

namespace components {

	/// <summary>
	/// Holds the settings the host shows for this component, and only the inspection file path is
	/// kept.
	/// </summary>
	public class Config : java.lang.Object {
		private TraceLabSDK.Component.Config.FilePath inspectionFile;

		/// <summary>
		/// Reads the Java os.name property and lowercases it, so callers can test prefixes such as
		/// "win" without caring about case.
		/// </summary>
		public static string getOS() {
			return java.lang.System.getProperty("os.name").ToLower();
		}

		public virtual void setInspectionFile(TraceLabSDK.Component.Config.FilePath inspectionFile) {
			this.inspectionFile = inspectionFile;
		}

		public virtual TraceLabSDK.Component.Config.FilePath getInspectionFile() {
			return inspectionFile;
		}
	}

	[Serializable()]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Public)]
	public sealed class InspectionConfig : java.lang.Enum {
		public static InspectionConfig IndividualFile {
			get {
				return InspectionConfig.individualFile;
			}
		}

		public static InspectionConfig FullDirectory {
			get {
				return InspectionConfig.fullDirectory;
			}
		}

		/// <summary>
		/// Builds both constants once, with ordinals 0 and 1, and keeps them in declaration order
		/// in allValues.
		/// </summary>
		static InspectionConfig() {
			InspectionConfig.individualFile = new InspectionConfig("IndividualFile", 0);
			InspectionConfig.fullDirectory = new InspectionConfig("FullDirectory", 1);
			InspectionConfig.allValues = new InspectionConfig[]{InspectionConfig.individualFile, InspectionConfig.fullDirectory};
		}

		internal static InspectionConfig individualFile;

		internal static InspectionConfig fullDirectory;

		/// <summary>
		/// Returns a copy, so changes to the returned array cannot alter the shared allValues.
		/// </summary>
		public static InspectionConfig[] values() {
			return (InspectionConfig[])allValues.Clone();
		}

		private InspectionConfig(string name, int ordinal) : base(name, ordinal) {
			System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Looks up a constant by its exact name through java.lang.Enum.valueOf, which rejects any
		/// name other than the two constants.
		/// </summary>
		public static InspectionConfig valueOf(string name) {
			return (InspectionConfig)java.lang.Enum.valueOf(global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(InspectionConfig).TypeHandle), name);
		}

		private static InspectionConfig[] allValues;
	}

	[Component(Name = "ULOC", Description = "Common Arguments:\n"
	                                        + "--by-file Report results for every source file encountered.\n"
	                                        + "--by-file-by-lang Report results for every source file encountered\n"
	                                        + "in addition to reporting by language.\n"
	                                        + "--csv Write the results as comma separated values.\n"
	                                        + "--report-file=<file> Write the results to <file> instead of STDOUT.\n"
	                                        + "--quiet Suppress all information messages except for\n"
	                                        + " the final\n"
	                                        + " report.\n"
	                                        + "This component uses the CLOC utility by Jordan Sample jordan.sample@mail.example\n"
	                                        + "Website: cloc.sourceforge.net\n"
	                                        + "Jordan Sample Copyright (c) 2006-2015\n"
	                                        + "CLOC License: This program is free software; you can redistribute it and/or modify it under the terms of the GNU General Public License as published by the Free Software Foundation; either version 2 of the License, or (at your option) any later version.",
	           Author = "Chris Example", Version = "1.0",
	           ConfigurationType = typeof(components.Config))]
	[IOSpec(Name = "InputFile", DataType = typeof(System.String), IOType = IOSpecType.Input)]
	[IOSpec(Name = "uLoC", DataType = typeof(System.String), IOType = IOSpecType.Output)]
	[Tag("ULOC")]
	public class ULOC : BaseComponent {
		public virtual string callCommandLine() {
			var output = "";
			// On Windows the program is expected at a fixed absolute path, and elsewhere it is
			// started by bare name.
			string programName = Config.getOS().StartsWith("win") ? "C:\\cloc.exe" : "cloc";
			string arguments = "--xml --by-file --quiet";
			// Needs setInspectionFile to have been called first. The path becomes a single argv
			// element, so spaces in it do not split it.
			string filePath = this.config.getInspectionFile().Absolute;

			try {
				var commandLine = new System.Collections.Generic.List<string> { programName };
				// Splitting on single spaces yields three separate arguments.
				commandLine.AddRange(arguments.Split(' '));
				commandLine.Add(filePath);


				java.lang.Process p = java.lang.Runtime.getRuntime().exec(commandLine.ToArray());


				java.io.BufferedReader stdInput = new java.io.BufferedReader(new java.io.InputStreamReader(p.getInputStream()));
				java.io.BufferedReader stdError = new java.io.BufferedReader(new java.io.InputStreamReader(p.getErrorStream()));

// read the output from the command
				string s;
				// Standard output is read to its end before standard error, and each line gets a
				// newline. For example, stdout lines "a" and "b" plus stderr line "c" give
				// "a\nb\nc\n".
				while ((s = stdInput.readLine()) != null) {
					output += s + "\n";
					java.lang.System.@out.println(s);
				}

// read any errors from the attempted command
				java.lang.System.@out.println("Standard error: ");
				// The "Standard error: " header goes only to the console, so the returned text has
				// no marker between the two streams.
				while ((s = stdError.readLine()) != null) {
					output += s + '\n';
					java.lang.System.@out.println(s);
				}
			}
			catch (java.lang.Exception e) {
				// Any Java exception is printed and swallowed, so the caller gets whatever was
				// read so far, possibly an empty string.
				java.lang.Throwable.instancehelper_printStackTrace(e);
			}

			return output;
		}

		public ULOC(ComponentLogger log)
			: base(log) {
			// The same Config instance is exposed as Configuration, so the values the host sets
			// are the ones callCommandLine reads.
			this.config = new Config();
			this.Configuration = this.config;
		}

		public override void Compute() {
			this.Logger.Info("Initialized");
			string output = null;
			try {
				this.Logger.Info("Attempt callCommandLine");
				output = this.callCommandLine();
				this.Logger.Info("Called callCommandLine");
			}
			catch
			(java.lang.InterruptedException ex) {
				this.Logger.Info(java.lang.Throwable.instancehelper_toString(ex));
			}
			catch
			(java.io.IOException ex) {
				this.Logger.Info(java.lang.Throwable.instancehelper_toString(ex));
			}

			// The value is stored on every run. If an IOException or InterruptedException escapes,
			// output is still null and null is what gets stored.
			this.Workspace.Store("uLoC", output);
		}

		// Set once in the constructor and shared with the Configuration property.
		private readonly Config config;
	}
}
