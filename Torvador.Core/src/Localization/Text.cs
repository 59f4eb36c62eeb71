/*
 * Holds a title and optional description for one language; Clone returns a new Text with the same
 * two strings, so a copied fallback can be edited without changing the entry it came from.
 */
using System.Diagnostics;

namespace Torvador.Core.Localization
{
    [DebuggerDisplay("Title {Title}")]
    public class Text : System.ICloneable
    {
        public Text(string title)
        {
            Title = title;
        }

        public Text(string title, string description)
            : this(title)
        {
            Description = description;
        }

        public string Description { get; set; }
        public string Title { get; set; }

        public object Clone()
        {
            return new Text(Title, Description);
        }
    }
}
