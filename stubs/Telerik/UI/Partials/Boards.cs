// Stand-in for the filter view, waiting bar and task cards of Telerik.WinControls.UI: a filter view
// lists the categories set up on it; starting a waiting bar shows the indicators of its waiting
// style; a task card shows one user element per assigned user.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Telerik.WinControls.UI.FilterView;
using Telerik.WinControls.UI.TaskBoard;

namespace Telerik.WinControls.UI
{
    public partial class RadFilterView : RadControl
    {
        public RadFilterView()
        {
            this.FilterViewElement = this.AddPart(new RadFilterViewElement());
        }

        public RadFilterViewElement FilterViewElement { get; }
    }

    public partial class RadFilterViewElement : LightVisualElement
    {
        private readonly Dictionary<BaseFilterViewCategoryElement, List<object>> categoryItems = new Dictionary<BaseFilterViewCategoryElement, List<object>>();

        public RadFilterViewElement()
        {
            this.Categories = new RadElementOwnerCollection<BaseFilterViewCategoryElement>(this);
        }

        public RadElementOwnerCollection<BaseFilterViewCategoryElement> Categories { get; }

        /// <summary>Adds the category with the values it filters by.</summary>
        public void SetupCategory(BaseFilterViewCategoryElement category, List<object> items)
        {
            this.categoryItems[category] = items;
            if (!this.Categories.Contains(category))
            {
                this.Categories.Add(category);
            }
        }
    }

    /// <summary>A waiting bar; while waiting, its indicators are those of the waiting style.</summary>
    public partial class RadWaitingBar : RadControl
    {
        private WaitingBarStyles waitingStyle = WaitingBarStyles.Indeterminate;

        public RadWaitingBar()
        {
            this.WaitingBarElement = this.AddPart(new RadWaitingBarElement());
        }

        public RadWaitingBarElement WaitingBarElement { get; }

        public RadElementOwnerCollection<WaitingBarIndicatorElement> WaitingIndicators => this.WaitingBarElement.WaitingIndicators;

        public bool IsWaiting => this.WaitingBarElement.IsWaiting;

        public bool ShowText
        {
            get { return this.WaitingBarElement.TextElement.Visibility == ElementVisibility.Visible; }
            set { this.WaitingBarElement.TextElement.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
        }

        public WaitingBarStyles WaitingStyle
        {
            get { return this.waitingStyle; }
            set
            {
                this.waitingStyle = value;
                this.WaitingBarElement.SetIndicators(value == WaitingBarStyles.Indeterminate ? 2 : 1);
            }
        }

        public void StartWaiting() => this.WaitingBarElement.StartWaiting();

        public void StopWaiting() => this.WaitingBarElement.StopWaiting();
    }

    public partial class RadWaitingBarElement : LightVisualElement
    {
        public RadWaitingBarElement()
        {
            this.ContentElement = this.AddPart(new LightVisualElement());
            this.WaitingIndicators = new RadElementOwnerCollection<WaitingBarIndicatorElement>(this.ContentElement);
            this.SeparatorElement = this.ContentElement.AddPart(new SeparatorElement());
            this.TextElement = this.AddPart(new LightVisualElement { Visibility = ElementVisibility.Collapsed });
            this.SetIndicators(2);
        }

        public LightVisualElement ContentElement { get; }

        public RadElementOwnerCollection<WaitingBarIndicatorElement> WaitingIndicators { get; }

        public SeparatorElement SeparatorElement { get; }

        public LightVisualElement TextElement { get; }

        public bool IsWaiting { get; private set; }

        /// <summary>
        /// Only the IsWaiting flag changes in this stub: no timer runs and the indicators never
        /// move, unlike Telerik, where waiting animates the indicators across the bar until
        /// StopWaiting is called.
        /// </summary>
        public void StartWaiting()
        {
            this.IsWaiting = true;
        }

        public void StopWaiting()
        {
            this.IsWaiting = false;
        }

        internal void SetIndicators(int count)
        {
            this.WaitingIndicators.Clear();
            for (int i = 0; i < count; i++)
            {
                this.WaitingIndicators.Add(new WaitingBarIndicatorElement());
            }
        }
    }

    public partial class WaitingBarIndicatorElement : LightVisualElement
    {
        public WaitingBarIndicatorElement()
        {
            this.SeparatorElement = this.AddPart(new SeparatorElement());
        }

        public SeparatorElement SeparatorElement { get; }
    }

    /// <summary>A task card: title, description, accent, tags, sub-tasks and one user element per user.</summary>
    public partial class RadTaskCardElement : LightVisualElement
    {
        public RadTaskCardElement()
        {
            this.AccentSettings = this.AddPart(new RadTaskCardAccentSettingsElement());
            this.TitleElement = this.AddPart(new LightVisualElement());
            this.DescriptionElement = this.AddPart(new LightVisualElement());
            LightVisualElement tags = this.AddPart(new LightVisualElement());
            this.TagElements = new RadItemOwnerCollection(tags);
            this.SubTasksElement = this.AddPart(new LightVisualElement());
            LightVisualElement users = this.AddPart(new LightVisualElement());
            this.UserElements = new RadItemOwnerCollection(users);
            this.Users = new TaskCardUserCollection(this);
        }

        public RadTaskCardAccentSettingsElement AccentSettings { get; }

        public LightVisualElement TitleElement { get; }

        public LightVisualElement DescriptionElement { get; }

        public LightVisualElement SubTasksElement { get; }

        public RadItemOwnerCollection TagElements { get; }

        public RadItemOwnerCollection UserElements { get; }

        public Collection<UserInfo> Users { get; }

        public RadCollection<SubTask> SubTasks { get; } = new RadCollection<SubTask>();

        public string TitleText
        {
            get { return this.TitleElement.Text; }
            set { this.TitleElement.Text = value; }
        }

        public string DescriptionText
        {
            get { return this.DescriptionElement.Text; }
            set { this.DescriptionElement.Text = value; }
        }

        private sealed class TaskCardUserCollection : Collection<UserInfo>
        {
            private readonly RadTaskCardElement owner;

            public TaskCardUserCollection(RadTaskCardElement owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, UserInfo item)
            {
                base.InsertItem(index, item);
                this.owner.UserElements.Insert(index, new RadTaskCardUserElement { Text = item.FirstName + " " + item.LastName });
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                this.owner.UserElements.RemoveAt(index);
            }
        }
    }
}
