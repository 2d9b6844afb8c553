// Hand-written in place of the part the WPF markup compiler generates from
// DynamicInvokeActivityDesigner.xaml (not compiled here): the named fields and InitializeComponent,
// which builds the same tree as the .xaml.
using System.Windows.Controls;

namespace BRILELIN.ActivityLibrary.DynamicInvoke {
	public partial class DynamicInvokeActivityDesigner {
		internal ComboBox libraryList;
		internal ComboBox classsList;
		internal ComboBox methodList;
		internal Button buttonInArg;

		private bool _contentLoaded;

		public void InitializeComponent() {
			if (_contentLoaded)
				return;
			_contentLoaded = true;

			libraryList = new ComboBox() { DisplayMemberPath = "LIBRARY_FULL_NAME" };
			libraryList.SelectionChanged += libraryList_SelectionChanged;
			classsList = new ComboBox() { DisplayMemberPath = "CLASS_NAME" };
			classsList.SelectionChanged += classList_SelectionChanged;
			methodList = new ComboBox();
			methodList.SelectionChanged += methodList_SelectionChanged;
			buttonInArg = new Button() { Content = "Define Parameters" };
			buttonInArg.Click += buttonInArg_Click;

			StackPanel panel = new StackPanel();
			panel.Children.Add(libraryList);
			panel.Children.Add(classsList);
			panel.Children.Add(methodList);
			panel.Children.Add(buttonInArg);
			this.Content = panel;
		}
	}
}
