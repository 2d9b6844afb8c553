namespace SELTEVIA.IO.MelsecQ.Utils
{
    /// <summary>
    /// Tag names are dotted paths, e.g. "Message.Group.Tag".
    /// </summary>
    internal static class TagNameConverter
    {
        /// <summary>
        /// The last segment: "Message.Group.Tag" gives "Tag".
        /// </summary>
        public static string ToShortName(string name)
        {
            return name.Substring(name.LastIndexOf('.') + 1);
        }

        /// <summary>
        /// All but the last segment: "Message.Group.Tag" gives "Message.Group"; a name without a
        /// dot is its own parent.
        /// </summary>
        public static string ToParentName(string name)
        {
            int dot = name.LastIndexOf('.');
            return dot < 0 ? name : name.Substring(0, dot);
        }
    }
}
