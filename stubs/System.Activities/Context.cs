// Stand-in for the WF4 metadata and context types of System.Activities: the metadata collects an
// activity's runtime arguments, the context holds their values for one execution.
using System.Collections.Generic;

namespace System.Activities {
	public struct NativeActivityMetadata {
		private readonly List<RuntimeArgument> _arguments;

		internal NativeActivityMetadata(List<RuntimeArgument> arguments) {
			_arguments = arguments;
		}

		public void Bind(Argument binding, RuntimeArgument argument) {
			argument.BoundArgument = binding;
			if (binding != null)
				binding.RuntimeArgument = argument;
		}

		/// <summary>An argument added again under the same name replaces the earlier one.</summary>
		public void AddArgument(RuntimeArgument argument) {
			_arguments.RemoveAll(a => a.Name == argument.Name);
			_arguments.Add(argument);
		}
	}

	public class ActivityContext {
		internal ActivityContext(IDictionary<string, object> scope) {
			Scope = scope;
			Values = new Dictionary<RuntimeArgument, object>();
		}

		/// <summary>Names of the enclosing workflow (its arguments) and their values.</summary>
		internal IDictionary<string, object> Scope { get; private set; }
		internal Dictionary<RuntimeArgument, object> Values { get; private set; }

		public object GetValue(Argument argument) {
			if (argument.RuntimeArgument != null && Values.ContainsKey(argument.RuntimeArgument))
				return Values[argument.RuntimeArgument];
			return argument.Evaluate(Scope);
		}

		public void SetValue(Argument argument, object value) {
			if (argument.RuntimeArgument != null && Values.ContainsKey(argument.RuntimeArgument))
				SetValue(argument.RuntimeArgument, value);
			else
				argument.Assign(Scope, value);
		}

		public object GetValue(RuntimeArgument runtimeArgument) {
			if (!Values.ContainsKey(runtimeArgument))
				throw new InvalidOperationException(string.Format("Argument '{0}' does not belong to this activity.", runtimeArgument.Name));
			return Values[runtimeArgument];
		}

		internal void SetValue(RuntimeArgument runtimeArgument, object value) {
			if (!Values.ContainsKey(runtimeArgument))
				throw new InvalidOperationException(string.Format("Argument '{0}' does not belong to this activity.", runtimeArgument.Name));
			Values[runtimeArgument] = Argument.ConvertTo(value, runtimeArgument.Type);
		}
	}

	public class NativeActivityContext : ActivityContext {
		internal NativeActivityContext(IDictionary<string, object> scope) : base(scope) {
		}
	}
}
