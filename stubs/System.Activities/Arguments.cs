// Stand-in for the WF4 argument types of System.Activities: an argument holds a literal or a
// reference "[Name]" to a name of the enclosing workflow; a RuntimeArgument is its slot in one run.
using System.Collections.Generic;
using System.Globalization;

namespace System.Activities {
	public enum ArgumentDirection { In, Out, InOut }

	public abstract class LocationReference {
		protected LocationReference() {
		}

		public string Name { get { return NameCore; } }
		public Type Type { get { return TypeCore; } }
		protected abstract string NameCore { get; }
		protected abstract Type TypeCore { get; }
	}

	public sealed class RuntimeArgument : LocationReference {
		private readonly string _name;
		private readonly Type _type;

		public RuntimeArgument(string name, Type argumentType, ArgumentDirection direction) {
			_name = name;
			_type = argumentType;
			Direction = direction;
		}

		public ArgumentDirection Direction { get; private set; }
		internal Argument BoundArgument { get; set; }
		protected override string NameCore { get { return _name; } }
		protected override Type TypeCore { get { return _type; } }

		public object Get(ActivityContext context) {
			return context.GetValue(this);
		}

		public void Set(ActivityContext context, object value) {
			context.SetValue(this, value);
		}
	}

	public abstract class Argument {
		internal Argument() {
		}

		public Type ArgumentType { get; internal set; }
		public ArgumentDirection Direction { get; internal set; }
		internal RuntimeArgument RuntimeArgument { get; set; }
		/// <summary>Name of the workflow argument this one refers to ("[Name]"), or null.</summary>
		internal string Reference { get; set; }
		internal object Literal { get; set; }

		public static Argument Create(Type type, ArgumentDirection direction) {
			Type generic = direction == ArgumentDirection.In ? typeof(InArgument<>)
				: direction == ArgumentDirection.Out ? typeof(OutArgument<>) : typeof(InOutArgument<>);
			return (Argument)Activator.CreateInstance(generic.MakeGenericType(type));
		}

		public object Get(ActivityContext context) {
			return context.GetValue(this);
		}

		public T Get<T>(ActivityContext context) {
			return (T)Get(context);
		}

		public void Set(ActivityContext context, object value) {
			context.SetValue(this, value);
		}

		internal object Evaluate(IDictionary<string, object> scope) {
			if (Reference == null)
				return ConvertTo(Literal, ArgumentType);
			object value;
			if (!scope.TryGetValue(Reference, out value))
				throw new InvalidOperationException(string.Format("'{0}' is not declared in this workflow.", Reference));
			return ConvertTo(value, ArgumentType);
		}

		internal void Assign(IDictionary<string, object> scope, object value) {
			if (Reference == null)
				return;
			if (!scope.ContainsKey(Reference))
				throw new InvalidOperationException(string.Format("'{0}' is not declared in this workflow.", Reference));
			scope[Reference] = value;
		}

		/// <summary>Direction of an argument type; InArgument(T) and plain types are inputs.</summary>
		internal static ArgumentDirection DirectionOf(Type argumentType) {
			if (typeof(OutArgument).IsAssignableFrom(argumentType))
				return ArgumentDirection.Out;
			if (typeof(InOutArgument).IsAssignableFrom(argumentType))
				return ArgumentDirection.InOut;
			return ArgumentDirection.In;
		}

		internal static object ConvertTo(object value, Type type) {
			if (value == null)
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value))
				return value;
			if (type.IsEnum)
				return Enum.Parse(type, value.ToString());
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		public override string ToString() {
			return Reference != null ? "[" + Reference + "]" : Convert.ToString(Literal, CultureInfo.InvariantCulture);
		}
	}

	public abstract class InArgument : Argument {
		internal InArgument() {
			Direction = ArgumentDirection.In;
		}
	}

	public sealed class InArgument<T> : InArgument {
		public InArgument() {
			ArgumentType = typeof(T);
		}

		public InArgument(T constValue) : this() {
			Literal = constValue;
		}

		/// <summary>
		/// This stub offers only the implicit conversion from a constant. The real
		/// InArgument&lt;T&gt; also converts implicitly from a Variable&lt;T&gt;, an
		/// Activity&lt;T&gt; expression and a DelegateArgument.
		/// </summary>
		public static implicit operator InArgument<T>(T constValue) {
			return new InArgument<T>(constValue);
		}
	}

	public abstract class OutArgument : Argument {
		internal OutArgument() {
			Direction = ArgumentDirection.Out;
		}
	}

	public sealed class OutArgument<T> : OutArgument {
		public OutArgument() {
			ArgumentType = typeof(T);
		}
	}

	public abstract class InOutArgument : Argument {
		internal InOutArgument() {
			Direction = ArgumentDirection.InOut;
		}
	}

	public sealed class InOutArgument<T> : InOutArgument {
		public InOutArgument() {
			ArgumentType = typeof(T);
		}
	}
}
