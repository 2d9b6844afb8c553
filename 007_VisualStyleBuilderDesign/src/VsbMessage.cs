/*
 * Packs a numeric id, an untyped payload, the sender and a view selection into one message object.
 * The shorter constructor takes the selection from the application instance, while the copy
 * constructor duplicates all four fields. After construction only Selection can change, and only
 * from code inside the same assembly.
 */
namespace VisualStyleBuilder.Design
{
    public partial class VsbMessage
    {
        private int id;
        private object data;
        private object sender;
        private VsbViewSelection selection;

        /// <summary>
        /// Reads VSBApplication.Instance.ViewSelection once, at construction, so the message keeps
        /// the selection reference that was current then.
        /// </summary>
        public VsbMessage(int id, object data, object sender)
            : this(id, data, sender, VSBApplication.Instance.ViewSelection)
        {
        }

        public VsbMessage(int id, object data, object sender, VsbViewSelection selection)
        {
            this.id = id;
            this.data = data;
            this.sender = sender;
            this.selection = selection;
        }

        /// <summary>
        /// Shallow copy: data, sender and selection still refer to the same objects as the source
        /// message.
        /// </summary>
        public VsbMessage(VsbMessage source)
        {
            this.id = source.id;
            this.data = source.data;
            this.sender = source.sender;
            this.selection = source.selection;
        }

        public VsbViewSelection Selection
        {
            get
            {
                return this.selection;
            }
            internal set
            {
                this.selection = value;
            }
        }

        public int Id
        {
            get
            {
                return this.id;
            }
        }

        public object Sender
        {
            get
            {
                return this.sender;
            }
        }
        
        /// <summary>
        /// Untyped, so readers must cast it to whatever type the sender supplied for this id.
        /// </summary>
        public object Data
        {
            get
            {
                return this.data;
            }
        }
    }
}
