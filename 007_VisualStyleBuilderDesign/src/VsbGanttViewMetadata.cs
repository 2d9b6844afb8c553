/*
 * Builds a sample RadGanttView preview for the Visual Style Builder and chooses which of its
 * elements get style metadata. CreatePreviewControl stores the control in a field, binds three
 * tasks and two links to it, sets a timeline around the current date, then loads its element tree.
 * CreateDefaultRegistrations adds a global element-type registration for the gantt element's theme
 * type. RegisterChildInfos walks the element tree; AddElementInfosOverride skips scroll bars and
 * lets six repeated element types through only once per instance, tracked in a dictionary shared
 * across calls.
 */
using System;
using System.Collections.Generic;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls;
using System.Data;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
	public class VsbGanttViewMetadata : VsbGenericControlMetadata<RadGanttView>
	{
		private RadGanttView ganttView;

		/// <summary>
		/// Keys are element types already passed to the base method; values are always null, and
		/// the shown code never clears it.
		/// </summary>
		private Dictionary<Type, object> elementSet = new Dictionary<Type, object>(); 
		
		public VsbGanttViewMetadata()
			: base("RadGanttView")
		{
		}

		protected override RadGanttView CreatePreviewControl()
		{
            // Must be assigned before FillGanttViewWithData, which reads this field.
            this.ganttView = new RadGanttView();
			// Gives the control, which has no parent form, its own BindingContext for the
			// DataSource binding.
			this.ganttView.BindingContext = new BindingContext();
            this.ganttView.Size = new Size(600, 200);

			this.FillGanttViewWithData();            

			// A window from two days before now to ten days after covers every task date, which
			// runs from now to seven days out.
			this.ganttView.GanttViewElement.GraphicalViewElement.TimelineStart = DateTime.Now.AddDays(-2);
			this.ganttView.GanttViewElement.GraphicalViewElement.TimelineEnd = DateTime.Now.AddDays(10);

			// Runs after data binding and timeline setup, so the tree it loads holds the task and
			// timeline elements.
			this.ganttView.LoadElementTree();

			return this.ganttView;
		}

		private void FillGanttViewWithData()
		{
            DataSet dataSet = new DataSet();

            DataTable tasksTable = new DataTable("Tasks");
			DataTable linksTable = new DataTable("Links");

            tasksTable = new DataTable("Tasks");

            tasksTable.Columns.Add("Id", typeof(int));
            tasksTable.Columns.Add("ParentId", typeof(int));
            tasksTable.Columns.Add("Title", typeof(string));
            tasksTable.Columns.Add("Start", typeof(DateTime));
            tasksTable.Columns.Add("End", typeof(DateTime));
            tasksTable.Columns.Add("Completion", typeof(int));

            // Task 1 has ParentId 0 and is the top row; tasks 2 and 3 have ParentId 1, so they sit
            // under it.
            tasksTable.Rows.Add(new object[] { 1, 0, "Summary task title", DateTime.Now, DateTime.Now.AddDays(7), 50 });
            tasksTable.Rows.Add(new object[] { 2, 1, "Task title", DateTime.Now.AddDays(2), DateTime.Now.AddDays(5), 50 });
            // Start and End are equal, giving a task with zero length.
            tasksTable.Rows.Add(new object[] { 3, 1, "Milestone title", DateTime.Now.AddDays(4), DateTime.Now.AddDays(4), 50 });

			dataSet.Tables.Add(tasksTable);
            
			linksTable.Columns.Add("StartId", typeof(int));
			linksTable.Columns.Add("EndId", typeof(int));
			linksTable.Columns.Add("LinkType", typeof(int));

			linksTable.Rows.Add(new object[] { 1, 2, 1 });
			linksTable.Rows.Add(new object[] { 2, 3, 3});

            dataSet.Tables.Add(linksTable);

            this.ganttView.GanttViewElement.Columns.Add(new GanttViewTextViewColumn("Id"));
            this.ganttView.GanttViewElement.Columns.Add(new GanttViewTextViewColumn("ParentId"));
            this.ganttView.GanttViewElement.Columns.Add(new GanttViewTextViewColumn("Title"));
            this.ganttView.GanttViewElement.Columns.Add(new GanttViewTextViewColumn("Start"));
            this.ganttView.GanttViewElement.Columns.Add(new GanttViewTextViewColumn("End"));
            this.ganttView.GanttViewElement.Columns.Add(new GanttViewTextViewColumn("Completion"));           

            this.ganttView.GanttViewElement.TaskDataMember = "Tasks";
            this.ganttView.GanttViewElement.StartMember = "Start";
            this.ganttView.GanttViewElement.EndMember = "End";
            this.ganttView.GanttViewElement.ProgressMember = "Completion";
            this.ganttView.GanttViewElement.TitleMember = "Title";
            this.ganttView.GanttViewElement.ParentMember = "ParentId";
            // A row's ParentId is matched against other rows' Id to build the hierarchy.
            this.ganttView.GanttViewElement.ChildMember = "Id";
            this.ganttView.GanttViewElement.LinkDataMember = "Links";
            this.ganttView.GanttViewElement.LinkStartMember = "StartId";
            this.ganttView.GanttViewElement.LinkEndMember = "EndId";
            this.ganttView.GanttViewElement.LinkTypeMember = "LinkType";

			// Set after all member names, so the binding uses the tables and columns named above.
			this.ganttView.GanttViewElement.DataSource = dataSet;
		}

		protected override void CreateDefaultRegistrations()
		{
			base.CreateDefaultRegistrations();

			var sg = this.GetStyleBuilderRegistration();
			var effectiveType = this.TypedPreviewControl.GanttViewElement.GetThemeEffectiveType();
			// Only the registration type and the effective type's full name are filled; the other
			// three fields are empty strings.
			sg.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementTypeGlobal.ToString(), effectiveType.FullName, string.Empty, string.Empty, string.Empty));
		}

		protected override void RegisterChildInfos(RadGanttView control)
		{
			// Recursion starts at the GanttViewElement, not the control itself.
			this.AddItemInfoFromElementRecursive(control.GanttViewElement);
		}

		protected override bool AddElementInfosOverride(VsbItemMetadata info, RadElement element, bool addChildItems)
		{
			// Returns true without calling the base method for scroll bar elements.
			if (!this.ShouldAddElement(element))
				return true;

			if (this.ShouldCheckElement(element))
			{
				// A later element of an already seen type returns true without being passed to the
				// base method.
				if (elementSet.ContainsKey(element.GetType()))
				{
					return true;
				}

				elementSet.Add(element.GetType(), null);
			}
			return base.AddElementInfosOverride(info, element, addChildItems);
		}

		private bool ShouldCheckElement(RadElement element)
		{
			bool result = false;
			// Exact type equality, so subclasses of these types are not matched.
			result |= element.GetType() == typeof(GanttViewTextItemElement);
			result |= element.GetType() == typeof(GanttViewTextViewHeaderCellElement);
			result |= element.GetType() == typeof(GanttViewTimelineCellElement);
			result |= element.GetType() == typeof(GanttViewTextViewCellElement);
			result |= element.GetType() == typeof(GanttViewTaskLinkHandleElement);
			result |= element.GetType() == typeof(GanttViewTimelineItemElement);

			return result;
		}

		private bool ShouldAddElement(RadElement element)
		{
			bool result = true;
			result &= !(element is RadScrollBarElement);

			return result;
		}
	}
}
