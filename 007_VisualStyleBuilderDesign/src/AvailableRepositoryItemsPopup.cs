/*
 * Shows a popup under an owner button that lists repository items in a grid, with a text box that
 * filters them by ItemName and a toggle that hides items that are not selected. Its height is
 * computed from the row count and then animated: AnimateToSize animates RootElement bounds, and
 * OnRootElement_PropertyChanged copies each new size onto the control. GetCorrectedLocation sizes
 * the popup before it is shown and sets isPopupLoading, which OnPopupOpened clears. Typing in the
 * filter box re-filters and re-animates the height, while cell formatting tints selected items
 * red.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
namespace VisualStyleBuilder.Design
{
    public class AvailableRepositoryItemsPopup : RadPopupControlBase
    {
        internal RadGridView repositoryItemsGrid;
        internal RadTextBox filterItemsBox;
        private RadToggleButton showOnlyAppliedRepositoriesCheckBox;
        private AnimatedPropertySetting borderAnimation;
        private AnimatedPropertySetting heightAnimation;
        private BorderPrimitive popupBorder;
        /// <summary>
        /// True from GetCorrectedLocation until OnPopupOpened. While true, GetPreferredPopupSize
        /// skips the screen-bottom clamp, since Location is not final yet.
        /// </summary>
        private bool isPopupLoading;
        public AvailableRepositoryItemsPopup(RadButtonItem ownerElement) : base((RadElement)ownerElement)
        {
            // The grid is added to Controls first, so it docks last and fills the space left below
            // the two Top-docked controls. The filter box, added last, sits on top.
            InitializeGrid();
            InitializeShowOnlyAppliedRepositoriesButton();
            InitializeFiltering();
            heightAnimation = new AnimatedPropertySetting();
            borderAnimation = new AnimatedPropertySetting();
            borderAnimation.NumFrames = 5;
            Padding = new Padding(3, 3, 3, 3);
            BackColor = Color.FromArgb(255, 71, 71, 71);
            RootElement.Shape = new OfficeShape(true);
            RootElement.ApplyShapeToControl = true;
            RootElement.PropertyChanged += OnRootElement_PropertyChanged;
        }

        [Browsable(false)]
        public RadGridView GridViewControl
        {
            get
            {
                return repositoryItemsGrid;
            }
        }

        [Browsable(false)]
        public RadTextBox SearchBox
        {
            get
            {
                return filterItemsBox;
            }
        }

        /// <summary>
        /// Stops any running height animation first, so the new one starts from the current
        /// RootElement size rather than fighting the old one. Only the size changes; the start and
        /// end rectangles both use the control's Location.
        /// </summary>
        internal void AnimateToSize(Size size, int frames, RadEasingType easingType)
        {
            if (heightAnimation.IsAnimating((RadObject)RootElement))
            {
                heightAnimation.Stop((RadObject)RootElement);
            }

            heightAnimation.Property = RadElement.BoundsProperty;
            heightAnimation.StartValue = new Rectangle(Location, RootElement.Bounds.Size);
            heightAnimation.EndValue = new Rectangle(Location, size);
            heightAnimation.ApplyEasingType = easingType;
            heightAnimation.NumFrames = frames;
            // Keeps the end value applied after the last frame, so the popup stays at the target
            // size.
            heightAnimation.RemoveAfterApply = false;
            heightAnimation.ApplyValue((RadObject)RootElement);
        }

        /// <summary>
        /// Loads the control and grid element trees at 250x800, so RowHeight and child controls
        /// have real sizes before the popup is shown.
        /// </summary>
        internal Size GetPreferredPopupSize()
        {
            Size size = new Size(250, 800);
            this.CreateControl();
            this.LoadElementTree(size);
            GridViewControl.LoadElementTree(size);
            // Content height is the rows plus padding, filter box and toggle. For example, 10 rows
            // at 35 px with 6 px padding and two 20 px controls gives 350 + 6 + 20 + 20 = 396.
            var popupHeight = this.GridViewControl.TableElement.RowHeight * this.GridViewControl.ChildRows.Count + this.Padding.Vertical + this.filterItemsBox.Height + this.showOnlyAppliedRepositoriesCheckBox.Height;
            // Content taller than 800 is capped at 800, then at the screen height. Once the popup
            // is open, it is also capped at the space left between its top edge and the screen
            // bottom.
            if (popupHeight > 800)
            {
                popupHeight = 800;
                var activeScreen = Screen.FromControl(this);
                if (activeScreen.Bounds.Height < popupHeight)
                {
                    popupHeight = activeScreen.Bounds.Height;
                }

                if (!isPopupLoading)
                {
                    var availableHeightFromScreenLocation = activeScreen.Bounds.Bottom - this.Location.Y;
                    if (availableHeightFromScreenLocation < popupHeight)
                    {
                        popupHeight = availableHeightFromScreenLocation;
                    }
                }
            }

            int width = 250;

            if (this.repositoryItemsGrid.Rows.Count > 0)
            {
                // The 2 px are added after the caps, so a capped popup with rows is 802 px tall.
                popupHeight += 2;//borders
            }

            return new Size(width, popupHeight);
        }

        /// <summary>
        /// Adds a black, anti-aliased border with 5 px rounded corners on top of the base child
        /// elements.
        /// </summary>
        protected override void CreateChildItems(RadElement parent)
        {
            base.CreateChildItems(parent);
            popupBorder = new BorderPrimitive();
            popupBorder.ForeColor = Color.Black;
            popupBorder.GradientStyle = GradientStyles.Solid;
            popupBorder.Shape = new RoundRectShape(5);
            popupBorder.SmoothingMode = SmoothingMode.AntiAlias;
            parent.Children.Add(popupBorder);
        }

        private void InitializeFiltering()
        {
            this.filterItemsBox = new RadTextBox();
            this.filterItemsBox.NullText = "Filter Repository Items...";
            this.filterItemsBox.TextChanged += new System.EventHandler(this.OnFilterTextBox_TextChanged);
            this.filterItemsBox.Dock = DockStyle.Top;
            this.filterItemsBox.BackColor = Color.Transparent;
            this.Controls.Add(this.filterItemsBox);
        }

        private void InitializeShowOnlyAppliedRepositoriesButton()
        {
            this.showOnlyAppliedRepositoriesCheckBox = new RadCheckBox();
            this.showOnlyAppliedRepositoriesCheckBox.Text = "Show Only Applied Repositories";
            this.showOnlyAppliedRepositoriesCheckBox.ToggleStateChanged += this.showOnlyAppliedRepositoriesCheckBox_ToggleStateChanged;
            this.showOnlyAppliedRepositoriesCheckBox.Dock = DockStyle.Top;
            this.showOnlyAppliedRepositoriesCheckBox.Padding = VsbConstants.BoundsConstants.DefaultCheckBoxPadding;
            this.Controls.Add(this.showOnlyAppliedRepositoriesCheckBox);
        }

        private void InitializeGrid()
        {
            repositoryItemsGrid = new RadGridView();
            repositoryItemsGrid.TableElement.CellSpacing = -1;
            repositoryItemsGrid.MasterTemplate.AllowAddNewRow = false;
            repositoryItemsGrid.MasterTemplate.EnableFiltering = true;
            repositoryItemsGrid.MasterTemplate.EnableGrouping = false;
            repositoryItemsGrid.MasterTemplate.ShowFilteringRow = false;
            repositoryItemsGrid.Dock = DockStyle.Fill;
            repositoryItemsGrid.MasterTemplate.ShowRowHeaderColumn = false;
            repositoryItemsGrid.MasterTemplate.ShowColumnHeaders = false;
            repositoryItemsGrid.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            repositoryItemsGrid.ShowGroupPanel = false;
            repositoryItemsGrid.TableElement.RowHeight = 35;
            repositoryItemsGrid.ValueChanged += OnGridControl_ValueChanged;
            repositoryItemsGrid.CellFormatting += OnAvailableRepositoryItemsGrid_CellFormatting;
            repositoryItemsGrid.MouseMove += OnGridControl_MouseMove;

            this.Controls.Add(repositoryItemsGrid);
        }

        /// <summary>
        /// Keeps the popup open while the mouse is over the owner button; otherwise the base rules
        /// decide.
        /// </summary>
        public override bool CanClosePopup(RadPopupCloseReason reason)
        {
            if (this.OwnerElement.IsMouseOver)
            {
                return false;
            }

            return base.CanClosePopup(reason);
        }

        /// <summary>
        /// Clears any previous descriptor first, so empty text leaves no filter and shows every
        /// row. Non-empty text filters ItemName with Contains. Any exception thrown while filtering
        /// is caught and discarded.
        /// </summary>
        private void ApplyRepositoryItemNameFilter()
        {
            try
            {
                this.repositoryItemsGrid.FilterDescriptors.Clear();
                if (!string.IsNullOrEmpty(filterItemsBox.Text))
                {
                    var filterDescriptor = new FilterDescriptor("ItemName", FilterOperator.Contains, filterItemsBox.Text);
                    this.repositoryItemsGrid.FilterDescriptors.Add(filterDescriptor);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each row's DataBoundItem must be an AvailableRepositoryItem, or the cast throws. With
        /// the flag off, every row is made visible again.
        /// </summary>
        private void ShowOnlyAppliedRepositories(bool showAppliedRepositoriesOnly)
        {
            foreach (var row in this.repositoryItemsGrid.Rows)
            {
                if (showAppliedRepositoriesOnly)
                {
                    if (((AvailableRepositoryItem)row.DataBoundItem).IsSelected)
                    {
                        row.IsVisible = true;
                    }
                    else
                    {
                        row.IsVisible = false;
                    }
                }
                else
                {
                    row.IsVisible = true;
                }
            }
        }

        private void showOnlyAppliedRepositoriesCheckBox_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            bool isChecked = this.showOnlyAppliedRepositoriesCheckBox.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On;
            ShowOnlyAppliedRepositories(isChecked);
        }

        /// <summary>
        /// Returns true for every wheel event, whatever the target or delta.
        /// </summary>
        public override bool OnMouseWheel(System.Windows.Forms.Control target, int delta)
        {
            return true;
        }

        /// <summary>
        /// Stops both animations and detaches the grid handlers before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                borderAnimation.Stop((RadObject)popupBorder);
                heightAnimation.Stop((RadObject)RootElement);
                repositoryItemsGrid.ValueChanged -= OnGridControl_ValueChanged;
                repositoryItemsGrid.MouseMove -= OnGridControl_MouseMove;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Backspace while the filter box has focus returns false without reaching the base
        /// handler; every other key goes to the base.
        /// </summary>
        public override bool OnKeyDown(Keys keyData)
        {
            if (keyData == Keys.Back && this.filterItemsBox.ContainsFocus)
            {
                return false;
            }
            return base.OnKeyDown(keyData);
        }

        private void OnGridControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (borderAnimation.IsAnimating((RadObject)popupBorder))
            {
                borderAnimation.Stop((RadObject)popupBorder);
            }
        }

        protected override void OnPopupClosing(RadPopupClosingEventArgs args)
        {
            base.OnPopupClosing(args);
            borderAnimation.Stop((RadObject)popupBorder);
        }

        /// <summary>
        /// Each frame of the bounds animation changes RootElement.Bounds; copying that size onto
        /// the control resizes the popup window in step with the animation.
        /// </summary>
        private void OnRootElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == RadElement.BoundsProperty.Name)
            {
                this.Size = RootElement.Bounds.Size;
            }
        }

        /// <summary>
        /// Runs before the popup is placed. It re-applies a pending name filter, computes the size,
        /// and applies it in a single linear frame, so the base placement uses the final size.
        /// </summary>
        protected override Point GetCorrectedLocation(Rectangle alignmentRectangle)
        {
            isPopupLoading = true;
            if (!string.IsNullOrEmpty(filterItemsBox.Text))
            {
                this.ApplyRepositoryItemNameFilter();
            }
            Size size = GetPreferredPopupSize();
            AnimateToSize(size, 1, RadEasingType.Linear);
            Size = size;
            return base.GetCorrectedLocation(alignmentRectangle);
        }

        protected override void OnPopupOpened()
        {
            base.OnPopupOpened();
            isPopupLoading = false;
        }

        /// <summary>
        /// Re-applies the selected-only filter on every open while the toggle is on, so hidden rows
        /// match the current IsSelected values.
        /// </summary>
        protected override void OnPopupOpening(CancelEventArgs args)
        {
            base.OnPopupOpening(args);
            if (showOnlyAppliedRepositoriesCheckBox.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On)
            {
                ShowOnlyAppliedRepositories(true);
            }
        }

        private void OnFilterTextBox_TextChanged(object sender, EventArgs e)
        {
            if (borderAnimation.IsAnimating((RadObject)popupBorder))
            {
                borderAnimation.Stop((RadObject)popupBorder);
            }

            // With no columns the grid has nothing bound yet, so filtering and resizing are
            // skipped.
            if (this.repositoryItemsGrid.Columns.Count == 0)
            {
                return;
            }

            this.ApplyRepositoryItemNameFilter();
            Size size = GetPreferredPopupSize();

            // Growing uses 15 frames of OutSine; shrinking or keeping the same height uses 20
            // frames of InOutSine.
            if (size.Height > Height)
            {
                AnimateToSize(size, 15, RadEasingType.OutSine);
                return;
            }
            AnimateToSize(size, 20, RadEasingType.InOutSine);
        }

        /// <summary>
        /// A change from the check box editor ends the edit at once, committing the value without
        /// the user leaving the cell.
        /// </summary>
        private void OnGridControl_ValueChanged(object sender, EventArgs e)
        {
            if (sender is RadCheckBoxEditor)
            {
                repositoryItemsGrid.EndEdit();
            }
        }

        private void OnAvailableRepositoryItemsGrid_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Assumes every data cell's row is bound to an AvailableRepositoryItem; otherwise
            // viewModelRow is null.
            if (e.CellElement is GridDataCellElement)
            {
                AvailableRepositoryItem viewModelRow = e.CellElement.RowInfo.DataBoundItem as AvailableRepositoryItem;

                if (viewModelRow.IsSelected)
                {
                    e.CellElement.DrawFill = true;
                    // All four gradient colours get the same red at alpha 80, so the fill is a
                    // flat translucent tint.
                    e.CellElement.BackColor = Color.FromArgb(80, Color.Red);
                    e.CellElement.BackColor2 = Color.FromArgb(80, Color.Red);
                    e.CellElement.BackColor3 = Color.FromArgb(80, Color.Red);
                    e.CellElement.BackColor4 = Color.FromArgb(80, Color.Red);
                }
                else
                {
                    // Resets the local fill values rather than leaving them, so a cell element
                    // reused for an unselected row does not keep the red tint.
                    e.CellElement.ResetValue(LightVisualElement.DrawFillProperty, Telerik.WinControls.ValueResetFlags.Local);
                    e.CellElement.ResetValue(VisualElement.BackColorProperty, Telerik.WinControls.ValueResetFlags.Local);
                    e.CellElement.ResetValue(LightVisualElement.BackColor2Property, Telerik.WinControls.ValueResetFlags.Local);
                    e.CellElement.ResetValue(LightVisualElement.BackColor3Property, Telerik.WinControls.ValueResetFlags.Local);
                    e.CellElement.ResetValue(LightVisualElement.BackColor4Property, Telerik.WinControls.ValueResetFlags.Local);
                }

                // Passes the bound item and the cell to GridUIHelper, together with the ItemName
                // property name, after the tint is decided.
                GridUIHelper.CheckApplyTextRepositoryItemCellFormatting(viewModelRow.Item, e.CellElement as GridDataCellElement, nameof(AvailableRepositoryItem.ItemName));
            }
        }
    }
}
