using System;
using System.Activities;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.Linq;
using BRILELIN.ActivityLibrary.DynamicInvoke;

// The host's part for 003: list a custom library's methods, then run a workflow whose step calls
// one of them by name (System.Activities is the stand-in beside this exe).
class Program {
	static int Main() {
		Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

		Console.WriteLine("Methods of Calc.dll:");
		foreach (var method in AssemblyLoader.GetMathodInfoList("Calc.dll"))
			Console.WriteLine("  " + method);
		Console.WriteLine("Calc loaded into this domain: " + AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == "Calc"));

		var workflow = ActivityXamlServices.Load("AddNumbers.xaml");
		var outputs = WorkflowInvoker.Invoke(workflow, new Dictionary<string, object>() { { "IN_A", 2 }, { "IN_B", 3 } });
		Console.WriteLine("AddNumbers(2, 3): OUT_RESULT = " + outputs["OUT_RESULT"]);

		var step = new DynamicInvokeActivity() { LibraryName = "Calc", ClassName = "Calc", MethodName = "Subtract" };
		step.Parameters.Add("a", new InArgument<int>(5));
		try {
			WorkflowInvoker.Invoke(step);
		} catch (Exception ex) {
			Console.WriteLine("Calc.Subtract faults: " + ex.Message);
		}
		return 0;
	}
}
