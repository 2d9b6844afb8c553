/*
 * A named, ordered list of ThemeColor entries whose name is fixed at construction; the
 * constructors mirror List<T>'s empty, capacity and copy forms, and blend commands match palettes
 * and colors by index.
 */
using System.Collections;
using System.Collections.Generic;

namespace VisualStyleBuilder.Design
{
    public class ThemePalette : List<ThemeColor>
    {
        private string name;

        public ThemePalette(string name)
        {
            this.name = name;
        }

        public ThemePalette(string name, int capacity)
            : base(capacity)
        {
            this.name = name;
        }

        public ThemePalette(string name, IEnumerable<ThemeColor> collection)
            : base(collection)
        {
            this.name = name;
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }
    }
}
