/*
 * Edits a RadElement's layout and appearance properties through text boxes and a drop-down list,
 * working on whatever the base class exposes as EditedElement. OnEditedObjectChanged copies the
 * element's padding, margin, offset and size limits into the controls and refills the visibility
 * choices. The change handlers go the other way: each parses its control's text and writes the
 * result back to the element. Any parse failure is swallowed, so the element keeps its last valid
 * value until the text becomes valid again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls.UI;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public partial class VisualElementEditorControl : VisualElementEditorBase
    {
        public VisualElementEditorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The four margin boxes share one handler and the four padding boxes share another, so
        /// editing any single side rebuilds the whole Padding from all four boxes.
        /// </summary>
        private void WireControlEvents()
        {
            this.txtLeftMargin.TextChanged += new EventHandler( OnMargin_Changed );
            this.txtTopMargin.TextChanged += new EventHandler( OnMargin_Changed );
            this.txtRightMargin.TextChanged += new EventHandler( OnMargin_Changed );
            this.txtBottomMargin.TextChanged += new EventHandler( OnMargin_Changed );

            this.txtLeftPadding.TextChanged += new EventHandler( OnPadding_Changed );
            this.txtTopPadding.TextChanged += new EventHandler( OnPadding_Changed );
            this.txtRightPadding.TextChanged += new EventHandler( OnPadding_Changed );
            this.txtBottomPadding.TextChanged += new EventHandler( OnPadding_Changed );

            this.txtMinSize.TextChanged += new EventHandler( OnMinSize_Changed );
            this.txtMaxSize.TextChanged += new EventHandler( OnMaxSize_Changed );

            this.txtPositionOffset.TextChanged += new EventHandler( OnPositionOffset_Changed );
            this.comboVisibility.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler( this.OnComboVisibility_SelectedIndexChanged );
        }

        /// <summary>
        /// Text such as "3, 4" parses to Size(3, 4) and is then cast to SizeF(3f, 4f), so only
        /// whole-number components are accepted.
        /// </summary>
        private void OnPositionOffset_Changed( object sender, EventArgs e )
        {
            RadElement item = this.EditedElement as RadElement;

            if ( item != null )
            {
                try
                {
                    item.PositionOffset = ( SizeF ) this.GetSizeValue( this.txtPositionOffset.Text );
                }
                catch ( Exception )
                {
                }
            }
        }

        private void OnComboVisibility_SelectedIndexChanged( object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e )
        {
            RadElement item = this.EditedElement as RadElement;

            // Nothing changes when no item is selected or the selected value is not an
            // ElementVisibility.
            if ( item != null && this.comboVisibility.SelectedValue is ElementVisibility )
            {
                item.Visibility = ( ElementVisibility ) this.comboVisibility.SelectedValue;
            }
        }

        private void OnMinSize_Changed( object sender, EventArgs e )
        {
            RadElement item = this.EditedElement as RadElement;

            // Empty or malformed text, for example a value with only one number, makes
            // GetSizeValue throw, and the catch leaves MinSize unchanged.
            if ( item != null )
            {
                try
                {
                    item.MinSize = this.GetSizeValue( this.txtMinSize.Text );
                }
                catch ( Exception )
                {
                }
            }
        }

        private void OnMaxSize_Changed( object sender, EventArgs e )
        {
            RadElement item = this.EditedElement as RadElement;

            if ( item != null )
            {
                try
                {
                    item.MaxSize = this.GetSizeValue( this.txtMaxSize.Text );
                }
                catch ( Exception )
                {
                }
            }
        }

        /// <summary>
        /// Splits on commas and parses the first two parts; fewer than two parts throws
        /// IndexOutOfRangeException, and any parts after the second are ignored, so "1,2,3" gives
        /// (1, 2).
        /// </summary>
        private Point GetPointValue( string stringRepr )
        {
            string[] parsed = stringRepr.Split( ',' );
            return new Point( int.Parse( parsed[ 0 ] ), int.Parse( parsed[ 1 ] ) );
        }

        /// <summary>
        /// int.Parse allows surrounding whitespace, so "10, 20" becomes Size(10, 20); an empty
        /// string splits to a single empty part and throws FormatException.
        /// </summary>
        private Size GetSizeValue( string stringRepr )
        {
            string[] parsed = stringRepr.Split( ',' );
            return new Size( int.Parse( parsed[ 0 ] ), int.Parse( parsed[ 1 ] ) );
        }

        private void OnPadding_Changed( object sender, EventArgs e )
        {
            try
            {
                RadElement item = this.EditedElement as RadElement;

                if ( item != null )
                {
                    // The arguments follow the Padding(left, top, right, bottom) constructor
                    // order; if any one box is empty or non-numeric, the whole assignment is
                    // skipped.
                    item.Padding = new Padding( int.Parse( this.txtLeftPadding.Text ), int.Parse( this.txtTopPadding.Text ), int.Parse( this.txtRightPadding.Text ), int.Parse( this.txtBottomPadding.Text ) );
                }
            }
            catch ( Exception )
            {
            }
        }

        private void OnMargin_Changed( object sender, EventArgs e )
        {
            try
            {
                RadElement item = this.EditedElement as RadElement;

                if ( item != null )
                {
                    // Same rule as padding: all four margin boxes must hold integers before the
                    // element's Margin changes.
                    item.Margin = new Padding( int.Parse( this.txtLeftMargin.Text ), int.Parse( this.txtTopMargin.Text ), int.Parse( this.txtRightMargin.Text ), int.Parse( this.txtBottomMargin.Text ) );
                }
            }
            catch ( Exception )
            {
            }
        }

        protected override void OnEditedObjectChanged()
        {
            RadElement item = this.EditedElement as RadElement;

            // If the edited object is not a RadElement, the controls keep whatever values they
            // showed before.
            if ( item != null )
            {
                Padding padding = item.Padding;
                this.txtLeftPadding.Text = padding.Left.ToString();
                this.txtTopPadding.Text = padding.Top.ToString();
                this.txtRightPadding.Text = padding.Right.ToString();
                this.txtBottomPadding.Text = padding.Bottom.ToString();

                padding = item.Margin;
                this.txtLeftMargin.Text = padding.Left.ToString();
                this.txtTopMargin.Text = padding.Top.ToString();
                this.txtRightMargin.Text = padding.Right.ToString();
                this.txtBottomMargin.Text = padding.Bottom.ToString();

                // The list is cleared before the three choices are added, so repeated calls do not
                // pile up duplicate entries.
                this.comboVisibility.Items.Clear();
                this.comboVisibility.Items.Add( new Telerik.WinControls.UI.RadListDataItem( "Visible", ElementVisibility.Visible ) );
                this.comboVisibility.Items.Add( new Telerik.WinControls.UI.RadListDataItem( "Hidden", ElementVisibility.Hidden ) );
                this.comboVisibility.Items.Add( new Telerik.WinControls.UI.RadListDataItem( "Collapsed", ElementVisibility.Collapsed ) );

                // The "{0}, {1}" format matches what GetSizeValue splits on, so whole-number
                // values written here parse back unchanged.
                this.txtPositionOffset.Text = string.Format( "{0}, {1}", item.PositionOffset.Width, item.PositionOffset.Height );
                this.txtMinSize.Text = string.Format( "{0}, {1}", item.MinSize.Width, item.MinSize.Height );
                this.txtMaxSize.Text = string.Format( "{0}, {1}", item.MaxSize.Width, item.MaxSize.Height );
            }
        }
    }
}
