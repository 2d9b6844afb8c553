// Stand-in for the WF4 statements of System.Activities (Sequence, Assign, WriteLine) that a
// workflow XAML composes, run synchronously over the workflow's arguments.
using System.Collections.ObjectModel;

namespace System.Activities.Statements {
	public sealed class Sequence : NativeActivity {
		public Sequence() {
			Activities = new Collection<Activity>();
		}

		public Collection<Activity> Activities { get; private set; }

		protected override void Execute(NativeActivityContext context) {
			foreach (Activity activity in Activities)
				activity.Run(context.Scope, null, null);
		}
	}

	public sealed class Assign : NativeActivity {
		public OutArgument To { get; set; }
		public InArgument Value { get; set; }

		protected override void Execute(NativeActivityContext context) {
			To.Set(context, Value.Get(context));
		}
	}

	public sealed class WriteLine : NativeActivity {
		public InArgument<string> Text { get; set; }

		protected override void Execute(NativeActivityContext context) {
			Console.WriteLine(Text != null ? Text.Get(context) : "");
		}
	}
}
