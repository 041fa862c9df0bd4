// Stand-in for the TraceLab SDK, the host's side of a component: only the members that
// src/ULOC.cs and the host's part (example/) use. TraceLab itself is not rebuilt.
using System;
using System.Collections.Generic;

namespace TraceLabSDK {
	public abstract class BaseComponent {
		protected BaseComponent(ComponentLogger logger) {
			Logger = logger;
		}

		public ComponentLogger Logger { get; }

		public object Configuration { get; set; }

		public Workspace Workspace { get; } = new Workspace();

		public abstract void Compute();
	}

	public class ComponentLogger {
		public virtual void Info(string message) {
			Console.WriteLine(message);
		}
	}

	// The host's store of workspace units, which hands a component's outputs on.
	public class Workspace {
		private readonly Dictionary<string, object> units = new Dictionary<string, object>();

		public void Store(string name, object value) {
			units[name] = value;
		}

		public object Load(string name) {
			return units[name];
		}
	}

	public enum IOSpecType {
		Input,
		Output
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ComponentAttribute : Attribute {
		public string Name { get; set; }
		public string Description { get; set; }
		public string Author { get; set; }
		public string Version { get; set; }
		public Type ConfigurationType { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IOSpecAttribute : Attribute {
		public string Name { get; set; }
		public Type DataType { get; set; }
		public IOSpecType IOType { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class TagAttribute : Attribute {
		public TagAttribute(string tag) {
			Tag = tag;
		}

		public string Tag { get; }
	}
}

namespace TraceLabSDK.Component.Config {
	public class FilePath {
		public string Absolute { get; set; }
	}
}
