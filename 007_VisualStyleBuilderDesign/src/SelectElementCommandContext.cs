/*
 * Holds the inputs and results of one SelectElementCommand run: the metadata to locate, the state
 * and fallback options, the filters, and the element and item that were found. The chained
 * constructors default StateName to null and VisualStateFallback to true.
 */
using Telerik.WinControls.Themes;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class SelectElementCommandContext
    {
        /// <summary>
        /// SelectElementCommand only tests this for null or empty, to choose between comparing the
        /// initial or the current visual state.
        /// </summary>
        public string StateName;
        public bool VisualStateFallback;
        public VsbElementMetadata Metadata;
        private RadObject selectedObject;
        public RadObject SelectedItem;
        public bool AskControlMetadataUponNoMatch = true;
        public SelectElementOptions SelectOptions;
        /// <summary>
        /// Null disables the element state filter; the default admits only Loaded elements.
        /// </summary>
        public ElementState? AllowedElementState = ElementState.Loaded;

        public RadObject SelectedElement
        {
            get { return this.selectedObject; }
            set { this.selectedObject = value; }
        }

        public SelectElementCommandContext(VsbElementMetadata metadata)
            : this(metadata, null)
        {
        }

        public SelectElementCommandContext(VsbElementMetadata metadata, string stateName)
            : this(metadata, stateName, true)
        {
        }

        public SelectElementCommandContext(VsbElementMetadata metadata, string stateName, bool visualStateFallback)
        {
            this.Metadata = metadata;
            this.StateName = stateName;
            this.VisualStateFallback = visualStateFallback;
        }
    }
}
