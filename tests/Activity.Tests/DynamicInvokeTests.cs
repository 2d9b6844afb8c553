/*
 * Tests an activity that finds a class and method in a library DLL by name and calls it with keyed
 * arguments. The activity is run two ways: from a workflow loaded from XAML, and as a single step
 * built in code. The file checks that AssemblyLoader lists a library's methods without loading
 * that file into the test domain, that the activity returns the method's result, that an overload
 * is picked by the number and names of its arguments, and that a call with no matching method
 * fails with a "Not found Method" message.
 */
using System;
using System.Activities;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRILELIN.ActivityLibrary.DynamicInvoke;
using Xunit;

namespace Activity.Tests {
	public class DynamicInvokeTests {
		/// <summary>
		/// The workflow passes IN_A as a and the literal 3 as b to Calc.Add, and binds the step's
		/// result to OUT_RESULT, so an input of 2 should come back as 5.
		/// </summary>
		private const string Workflow =
@"<Activity x:Class='AddNumbers' xmlns='http://schemas.microsoft.com/netfx/2009/xaml/activities'
  xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
  xmlns:bad='clr-namespace:BRILELIN.ActivityLibrary.DynamicInvoke;assembly=BRILELIN.ActivityLibrary'>
  <x:Members>
    <x:Property Name='IN_A' Type='InArgument(x:Int32)' />
    <x:Property Name='OUT_RESULT' Type='OutArgument(x:Object)' />
  </x:Members>
  <Sequence>
    <bad:DynamicInvokeActivity LibraryName='Calc' ClassName='Calc' MethodName='Add' ResultType='x:Int32' Result='[OUT_RESULT]'>
      <bad:DynamicInvokeActivity.Parameters>
        <InArgument x:TypeArguments='x:Int32' x:Key='a'>[IN_A]</InArgument>
        <InArgument x:TypeArguments='x:Int32' x:Key='b'>3</InArgument>
      </bad:DynamicInvokeActivity.Parameters>
    </bad:DynamicInvokeActivity>
  </Sequence>
</Activity>";

		public DynamicInvokeTests() {
			// The activity loads <LibraryName>.dll from the current directory, where the host runs.
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
		}

		[Fact]
		public void ListsPublicInstanceMethodsWithoutLoadingTheLibrary() {
			// The library is copied to a fresh folder with a unique name, so the load check below
			// can look for this one path even if other tests have already loaded the Calc.dll next
			// to the tests.
			string dir = Path.Combine(Path.GetTempPath(), "act-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string copy = Path.Combine(dir, "Calc.dll");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Calc.dll"), copy);

			List<string> methods = AssemblyLoader.GetMathodInfoList(copy).Select(m => m.ToString()).ToList();

			// Virtual, static and property methods are left out.
			Assert.Equal(new[] {
				"Calc.Add -> System.Int32 (System.Int32 a#0, System.Int32 b#1)",
				"Calc.Add -> System.Int32 (System.Int32 a#0, System.Int32 b#1, System.Int32 c#2)",
				"Calc.Greet -> System.String (System.String name#0)" }, methods.OrderBy(m => m));
			// Dynamic assemblies are skipped because reading Location on them throws. Both the
			// normal and the reflection-only assembly lists are searched, so loading the file in
			// either way fails the test.
			Assert.DoesNotContain(AppDomain.CurrentDomain.GetAssemblies().Concat(AppDomain.CurrentDomain.ReflectionOnlyGetAssemblies()),
				a => !a.IsDynamic && string.Equals(a.Location, copy, StringComparison.OrdinalIgnoreCase));
		}

		[Fact]
		public void WorkflowStepCallsTheLibraryMethodAndReturnsItsResult() {
			string file = Path.Combine(Path.GetTempPath(), "AddNumbers-" + Guid.NewGuid().ToString("N") + ".xaml");
			File.WriteAllText(file, Workflow);

			var workflow = (DynamicActivity)ActivityXamlServices.Load(file);
			// The outputs dictionary is keyed by the workflow's argument names, so the step's
			// result is read back as OUT_RESULT.
			IDictionary<string, object> outputs = WorkflowInvoker.Invoke(workflow, new Dictionary<string, object>() { { "IN_A", 2 } });

			Assert.Equal(5, outputs["OUT_RESULT"]);
		}

		/// <summary>
		/// Builds a step whose arguments get the values 1, 2, 3 and so on, in the order the names
		/// are given: Step("Add", "a", "b", "c") passes a=1, b=2, c=3.
		/// </summary>
		private static DynamicInvokeActivity Step(string method, params string[] parameterNames) {
			var step = new DynamicInvokeActivity() { LibraryName = "Calc", ClassName = "Calc", MethodName = method, ResultType = typeof(int) };
			int value = 1;
			foreach (string name in parameterNames)
				step.Parameters.Add(name, new InArgument<int>(value++));
			return step;
		}

		[Fact]
		public void OverloadIsChosenByParameterCount() {
			var step = Step("Add", "a", "b", "c");
			// The step is given a Result argument so that the invoker's outputs hold the value
			// under the key "Result": Add(1, 2, 3) gives 6.
			step.Result = new OutArgument<int>();

			Assert.Equal(6, WorkflowInvoker.Invoke(step)["Result"]);
		}

		[Theory]
		[InlineData("Add", new[] { "a", "x" })]     // names must match the method's
		[InlineData("Add", new[] { "a" })]          // no overload with that count
		[InlineData("Subtract", new[] { "a", "b" })]
		public void NoMatchingMethodFaultsTheStep(string method, string[] parameterNames) {
			// ThrowsAny accepts any exception type, so only the message prefix is pinned down.
			Exception ex = Assert.ThrowsAny<Exception>(() => WorkflowInvoker.Invoke(Step(method, parameterNames)));

			Assert.StartsWith("Not found Method. Class=Calc, Method=" + method, ex.Message);
		}
	}
}
