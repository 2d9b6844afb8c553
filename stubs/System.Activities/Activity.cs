// Stand-in for the WF4 activity model of System.Activities: Activity, NativeActivity and
// DynamicActivity (a workflow loaded from XAML, with its declared arguments), run synchronously.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace System.Activities {
	public abstract class Activity {
		protected Activity() {
			DisplayName = GetType().Name;
		}

		public string DisplayName { get; set; }
		protected virtual Func<Activity> Implementation { get; set; }

		/// <summary>
		/// Runs the activity against the enclosing scope. At the root, inputs and outputs are the
		/// invoker's dictionaries; nested, both are null.
		/// </summary>
		internal virtual void Run(IDictionary<string, object> scope, IDictionary<string, object> inputs, IDictionary<string, object> outputs) {
			Activity body = Implementation != null ? Implementation() : null;
			if (body != null)
				body.Run(scope, null, null);
		}

		public override string ToString() {
			return DisplayName;
		}
	}

	public abstract class NativeActivity : Activity {
		protected NativeActivity() {
		}

		/// <summary>
		/// Registers every public Argument property, and every entry of a public dictionary of
		/// arguments under its key.
		/// </summary>
		protected virtual void CacheMetadata(NativeActivityMetadata metadata) {
			foreach (var property in GetType().GetProperties()) {
				if (!property.CanRead || property.GetIndexParameters().Length > 0)
					continue;
				if (typeof(Argument).IsAssignableFrom(property.PropertyType)) {
					AddArgument(metadata, property.Name, (Argument)property.GetValue(this, null), property.PropertyType);
				} else if (typeof(IDictionary).IsAssignableFrom(property.PropertyType) && property.PropertyType.IsGenericType
						&& typeof(Argument).IsAssignableFrom(property.PropertyType.GetGenericArguments().Last())) {
					var dictionary = (IDictionary)property.GetValue(this, null);
					if (dictionary != null)
						foreach (DictionaryEntry entry in dictionary)
							AddArgument(metadata, (string)entry.Key, (Argument)entry.Value, typeof(Argument));
				}
			}
		}

		private static void AddArgument(NativeActivityMetadata metadata, string name, Argument argument, Type declaredType) {
			RuntimeArgument runtimeArgument;
			if (argument != null) {
				runtimeArgument = new RuntimeArgument(name, argument.ArgumentType, argument.Direction);
			} else if (declaredType.IsGenericType) {
				runtimeArgument = new RuntimeArgument(name, declaredType.GetGenericArguments()[0], Argument.DirectionOf(declaredType));
			} else {
				return;
			}
			metadata.Bind(argument, runtimeArgument);
			metadata.AddArgument(runtimeArgument);
		}

		protected abstract void Execute(NativeActivityContext context);

		internal override void Run(IDictionary<string, object> scope, IDictionary<string, object> inputs, IDictionary<string, object> outputs) {
			var arguments = new List<RuntimeArgument>();
			CacheMetadata(new NativeActivityMetadata(arguments));

			if (inputs != null) {
				foreach (string key in inputs.Keys)
					if (!arguments.Any(a => a.Name == key && a.Direction != ArgumentDirection.Out))
						throw new ArgumentException(string.Format("'{0}' is not an input argument of {1}.", key, DisplayName), "inputs");
			}

			var context = new NativeActivityContext(scope);
			foreach (var argument in arguments) {
				object value = null;
				if (argument.Direction != ArgumentDirection.Out) {
					if (inputs == null || !inputs.TryGetValue(argument.Name, out value))
						value = argument.BoundArgument != null ? argument.BoundArgument.Evaluate(scope) : null;
				}
				context.Values[argument] = Argument.ConvertTo(value, argument.Type);
			}

			// Execute is called once, on the calling thread, and its return ends the activity. The
			// real runtime runs it through a scheduler, where child activities and bookmarks can
			// keep the activity going after Execute returns; the context in this stub offers
			// neither.
			Execute(context);

			foreach (var argument in arguments.Where(a => a.Direction != ArgumentDirection.In)) {
				if (outputs != null)
					outputs[argument.Name] = context.Values[argument];
				else if (argument.BoundArgument != null)
					argument.BoundArgument.Assign(scope, context.Values[argument]);
			}
		}
	}

	public class DynamicActivityProperty {
		public string Name { get; set; }
		public Type Type { get; set; }
		public object Value { get; set; }

		public override string ToString() {
			return Type != null && Name != null ? string.Format("Property: {0} {1}", Type, Name) : "";
		}
	}

	/// <summary>A workflow whose arguments are declared as properties (XAML x:Members).</summary>
	public sealed class DynamicActivity : Activity {
		public DynamicActivity() {
			Properties = new PropertyCollection();
		}

		public string Name { get; set; }
		public KeyedCollection<string, DynamicActivityProperty> Properties { get; private set; }
		public new Func<Activity> Implementation { get; set; }

		internal override void Run(IDictionary<string, object> scope, IDictionary<string, object> inputs, IDictionary<string, object> outputs) {
			if (inputs != null) {
				foreach (string key in inputs.Keys)
					if (!Properties.Contains(key) || Argument.DirectionOf(Properties[key].Type) == ArgumentDirection.Out)
						throw new ArgumentException(string.Format("'{0}' is not an input argument of {1}.", key, Name), "inputs");
			}

			var own = new Dictionary<string, object>();
			foreach (var property in Properties) {
				ArgumentDirection direction = Argument.DirectionOf(property.Type);
				Type valueType = typeof(Argument).IsAssignableFrom(property.Type) ? property.Type.GetGenericArguments()[0] : property.Type;
				object value;
				if (inputs == null || direction == ArgumentDirection.Out || !inputs.TryGetValue(property.Name, out value)) {
					var argument = property.Value as Argument;
					value = argument != null ? argument.Evaluate(own) : property.Value;
				}
				own[property.Name] = Argument.ConvertTo(value, valueType);
			}

			Activity body = Implementation != null ? Implementation() : null;
			if (body != null)
				body.Run(own, null, null);

			if (outputs != null) {
				foreach (var property in Properties)
					if (Argument.DirectionOf(property.Type) != ArgumentDirection.In)
						outputs[property.Name] = own[property.Name];
			}
		}

		private class PropertyCollection : KeyedCollection<string, DynamicActivityProperty> {
			protected override string GetKeyForItem(DynamicActivityProperty item) {
				return item.Name;
			}
		}
	}

	public sealed class WorkflowInvoker {
		private WorkflowInvoker() {
		}

		public static IDictionary<string, object> Invoke(Activity workflow) {
			return Invoke(workflow, new Dictionary<string, object>());
		}

		/// <summary>Runs the workflow to its end on the calling thread and returns its outputs.</summary>
		public static IDictionary<string, object> Invoke(Activity workflow, IDictionary<string, object> inputs) {
			if (workflow == null)
				throw new ArgumentNullException("workflow");
			var outputs = new Dictionary<string, object>();
			workflow.Run(new Dictionary<string, object>(), inputs ?? new Dictionary<string, object>(), outputs);
			return outputs;
		}
	}
}
