// Does the TraceLab host's part, and no more: creates the component, sets the inspection file on its
// own Config from the first argument, calls Compute() and prints the workspace unit "uLoC".
using components;
using TraceLabSDK;
using TraceLabSDK.Component.Config;

var uloc = new ULOC(new ComponentLogger());
((Config)uloc.Configuration).setInspectionFile(new FilePath { Absolute = System.IO.Path.GetFullPath(args[0]) });
uloc.Compute();
System.Console.WriteLine(uloc.Workspace.Load("uLoC"));
