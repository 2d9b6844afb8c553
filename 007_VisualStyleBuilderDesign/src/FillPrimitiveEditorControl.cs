/*
 * Edits a gradient fill for a style repository item by hosting a gradient editor and passing the
 * user's changes to its fill element back to the item through the base class's SetPropertyValue
 * and ResetPropertyValue. Initialize and SynchronizeWithPropertyGrid load the item's settings into
 * that fill while a flag is raised, so the property-changed handler ignores those writes and
 * forwards only later edits. Event wiring walks the editor's control tree and hooks each
 * ColorBox's dialog-created event.
 */
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;


namespace VisualStyleBuilder.Design
{
    public partial class FillPrimitiveEditorControl : VisualElementEditorBase
    {
        #region Fields
        /// <summary>
        /// True only around the ApplyRepositoryItemSettings calls, so OnElement_RadPropertyChanged
        /// can tell changes loaded from the item apart from user edits.
        /// </summary>
        private bool propertyChangedFromStylesheetHelper;
        #endregion Fields

        #region Constructor

        public FillPrimitiveEditorControl()
        {
            InitializeComponent();
            // Subscribed once for the control's lifetime to the fill owned by gradientEditor,
            // which is the same instance EditedFill returns.
            this.gradientEditor.Fill.RadPropertyChanged += new RadPropertyChangedEventHandler(OnElement_RadPropertyChanged);
        }

        #endregion Constructor

        #region Properties

        public FillPrimitive EditedFill
        {
            get
            {
                return this.gradientEditor.Fill;
            }
        }

        public GradientEditorControl InternalEditor
        {
            get
            {
                return this.gradientEditor;
            }
        }

        public override string RepositoryType
        {
            get
            {
                return "Gradient";
            }
        }

        #endregion Properties

        #region Methods

        protected override void WireEvents()
        {
            base.WireEvents();
            WireColorBoxEventsRecursively(this.gradientEditor);
        }

        protected override void UnwireEvents()
        {
            base.UnwireEvents();
            UnWireColorBoxEventsRecursively(this.gradientEditor);
        }

        /// <summary>
        /// Depth-first walk over the root and every descendant present at call time, so a ColorBox
        /// added afterwards is not hooked. Each call adds one more subscription per ColorBox, so
        /// wiring twice without unwiring subscribes twice.
        /// </summary>
        private void WireColorBoxEventsRecursively(Control rootControl)
        {
            if (rootControl is ColorBox)
            {
                (rootControl as ColorBox).ColorDialogCreated += new ColorDialogCreatedEventHandler(FillPrimitiveEditorControlColorBox_ColorDialogCreated);
            }

            foreach (Control child in rootControl.Controls)
            {
                WireColorBoxEventsRecursively(child);
            }
        }

        /// <summary>
        /// Mirrors the wiring walk, removing one subscription per ColorBox found.
        /// </summary>
        private void UnWireColorBoxEventsRecursively(Control rootControl)
        {
            if (rootControl is ColorBox)
            {
                (rootControl as ColorBox).ColorDialogCreated -= new ColorDialogCreatedEventHandler(FillPrimitiveEditorControlColorBox_ColorDialogCreated);
            }

            foreach (Control child in rootControl.Controls)
            {
                UnWireColorBoxEventsRecursively(child);
            }
        }

        void FillPrimitiveEditorControlColorBox_ColorDialogCreated(object sender, ColorDialogEventArgs args)
        {
        }

        internal override void Initialize(RepositoryItemViewModelBase itemModel, StyleRepository clonedItem)
        {
            base.Initialize(itemModel, clonedItem);
            // The editable object wraps the editor's own fill, so edits made in the editor land on
            // the object tied to clonedItem.
            this.EditableObject = new EditableRepositoryObject(this.gradientEditor.Fill, clonedItem);
            // Raising the flag before applying the settings keeps the change events they cause
            // from being written straight back as local values. The editor is initialized last,
            // after the fill holds the applied settings.
            this.SetPropertyChangedFromStylesheetHelperFlag(true);
            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.EditedFill, clonedItem);
            this.SetPropertyChangedFromStylesheetHelperFlag(false);
            this.InternalEditor.Initialize();
        }

        internal override void SynchronizeWithPropertyGrid(StyleRepository clonedItem)
        {
            base.SynchronizeWithPropertyGrid(clonedItem);
            this.SetPropertyChangedFromStylesheetHelperFlag(true);
            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.EditedFill, clonedItem);
            this.SetPropertyChangedFromStylesheetHelperFlag(false);
            this.InternalEditor.Initialize();
        }

        internal void SetPropertyChangedFromStylesheetHelperFlag(bool newValue)
        {
            this.propertyChangedFromStylesheetHelper = newValue;
        }

        protected override string GetPropertyOwnerType()
        {
            return "Gradient";
        }

        #endregion Methods

        #region EventHandlers

        /// <summary>
        /// Loading and stylesheet-driven changes are dropped. A value set locally is stored under
        /// the property's name, while one falling back to a default or default override clears the
        /// stored value. Changes from any other value source are ignored.
        /// </summary>
        private void OnElement_RadPropertyChanged(object sender, RadPropertyChangedEventArgs e)
        {
            if (this.gradientEditor.IsLoading)
            {
                return;
            }

            if (this.propertyChangedFromStylesheetHelper)
            {
                return;
            }

            if (e.NewValueSource == ValueSource.Local)
            {
                this.SetPropertyValue(e.Property.Name, e.NewValue);
            }
            else if ((e.NewValueSource == ValueSource.DefaultValue) || (e.NewValueSource == ValueSource.DefaultValueOverride))
            {
                this.ResetPropertyValue(e.Property.Name);
            }
        }

        #endregion EventHandlers
    }
}
