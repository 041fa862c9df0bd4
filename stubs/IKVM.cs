// Stand-in for IKVM's runtime and Java class library: only the members that src/ULOC.cs calls,
// written from those calls. IKVM is not served by NuGet here.
using System.Collections.Generic;

namespace IKVM.Attributes {
	[global::System.Flags]
	public enum Modifiers {
		Public = 0x0001,
		Final = 0x0010,
		Enum = 0x4000
	}

	public sealed class ModifiersAttribute : global::System.Attribute {
		public ModifiersAttribute(Modifiers modifiers) {
		}
	}
}

namespace ikvm.runtime {
	public static class Util {
		public static java.lang.Class getClassFromTypeHandle(global::System.RuntimeTypeHandle handle) {
			return new java.lang.Class(global::System.Type.GetTypeFromHandle(handle));
		}
	}
}

namespace java.lang {
	public class Object {
	}

	public sealed class Class {
		internal readonly global::System.Type type;

		internal Class(global::System.Type type) {
			this.type = type;
		}
	}

	public abstract class Enum : Object {
		private static readonly Dictionary<(global::System.Type, string), Enum> constants = new Dictionary<(global::System.Type, string), Enum>();

		protected Enum(string name, int ordinal) {
			constants.Add((GetType(), name), this);
		}

		public static Enum valueOf(Class enumType, string name) {
			if (!constants.TryGetValue((enumType.type, name), out Enum constant)) {
				// Java's valueOf throws IllegalArgumentException here; this stub throws
				// System.ArgumentException.
				throw new global::System.ArgumentException("No enum constant " + enumType.type.FullName + "." + name);
			}
			return constant;
		}
	}

	public static class System {
		public static readonly java.io.PrintStream @out = new java.io.PrintStream();

		public static string getProperty(string key) {
			// Gives the .NET PlatformID name, such as Unix or Win32NT, not Java's os.name, such as
			// Linux, and null for any other key.
			return key == "os.name" ? global::System.Environment.OSVersion.Platform.ToString() : null;
		}
	}

	public class Runtime {
		private static readonly Runtime runtime = new Runtime();

		public static Runtime getRuntime() {
			return runtime;
		}

		// Starts the program directly, with no shell: each entry of cmdarray is one argument.
		public virtual Process exec(string[] cmdarray) {
			var info = new global::System.Diagnostics.ProcessStartInfo(cmdarray[0]) {
				RedirectStandardOutput = true,
				RedirectStandardError = true
			};
			foreach (string argument in cmdarray[1..]) {
				info.ArgumentList.Add(argument);
			}
			try {
				return new Process(global::System.Diagnostics.Process.Start(info));
			}
			catch (global::System.ComponentModel.Win32Exception e) {
				throw new java.io.IOException("Cannot run program \"" + cmdarray[0] + "\": " + e.Message);
			}
		}
	}

	public class Process {
		private readonly global::System.Diagnostics.Process process;

		internal Process(global::System.Diagnostics.Process process) {
			this.process = process;
		}

		public virtual java.io.InputStream getInputStream() {
			return new java.io.InputStream(process.StandardOutput.BaseStream);
		}

		public virtual java.io.InputStream getErrorStream() {
			return new java.io.InputStream(process.StandardError.BaseStream);
		}
	}

	public class Throwable : global::System.Exception {
		public Throwable(string message = null) : base(message) {
		}

		public static void instancehelper_printStackTrace(global::System.Exception e) {
			global::System.Console.Error.WriteLine(e);
		}

		public static string instancehelper_toString(global::System.Exception e) {
			// Appends ": " even when the message is null, where Java's Throwable.toString gives
			// the class name alone.
			return e.GetType().FullName + ": " + e.Message;
		}
	}

	public class Exception : Throwable {
		public Exception(string message = null) : base(message) {
		}
	}

	public class InterruptedException : Exception {
	}
}

namespace java.io {
	public class IOException : java.lang.Exception {
		public IOException(string message) : base(message) {
		}
	}

	public class InputStream {
		internal readonly global::System.IO.Stream stream;

		internal InputStream(global::System.IO.Stream stream) {
			this.stream = stream;
		}
	}

	public abstract class Reader {
		internal global::System.IO.TextReader text;
	}

	public class InputStreamReader : Reader {
		public InputStreamReader(InputStream @in) {
			text = new global::System.IO.StreamReader(@in.stream);
		}
	}

	public class BufferedReader : Reader {
		public BufferedReader(Reader @in) {
			text = @in.text;
		}

		// Null at the end of the stream.
		public virtual string readLine() {
			return text.ReadLine();
		}
	}

	public class PrintStream {
		public virtual void println(string s) {
			// A null string prints an empty line here, where Java prints null.
			global::System.Console.WriteLine(s);
		}
	}
}
