/*
 * Loads the form's state icons from embedded resources named
 * BRILELIN.Framework.Properties.<name>.ico. Every property read opens the resource stream and
 * builds a new Icon, so each access returns a separate object.
 */
using System.Drawing;
using System.IO;

namespace BRILELIN.Framework.Properties
{
    /// <summary>
    /// The state icons BRILELINForm shows (plain one-colour placeholders), embedded beside this file.
    /// </summary>
    internal static class Resources
    {
        private static Icon load(string name)
        {
            // If no resource has this name, GetManifestResourceStream returns null and building
            // the Icon throws.
            using (Stream s = typeof(Resources).Assembly.GetManifestResourceStream("BRILELIN.Framework.Properties." + name + ".ico"))
                return new Icon(s);
        }

        internal static Icon Down { get { return load("Down"); } }
        internal static Icon Executing { get { return load("Executing"); } }
        internal static Icon Idle { get { return load("Idle"); } }
        internal static Icon Fault { get { return load("Fault"); } }
        internal static Icon Pause { get { return load("Pause"); } }
        internal static Icon Setup { get { return load("Setup"); } }
        internal static Icon Letter_L { get { return load("Letter_L"); } }
    }
}
