// Stand-in for Telerik UI for Blazor (Telerik.SvgIcons): the icons the library's commands use.
namespace Telerik.SvgIcons
{
    public class SvgIcon
    {
        public SvgIcon(string name, string glyph)
        {
            Name = name;
            Glyph = glyph;
        }

        public string Name { get; }

        /// <summary>
        /// A text character that a button shows in place of the drawing.
        /// </summary>
        public string Glyph { get; }

        public static SvgIcon Pencil { get; } = new SvgIcon("pencil", "✎");
        public static SvgIcon Plus { get; } = new SvgIcon("plus", "+");
        public static SvgIcon Save { get; } = new SvgIcon("save", "✔");
        public static SvgIcon Cancel { get; } = new SvgIcon("cancel", "↶");
        public static SvgIcon X { get; } = new SvgIcon("x", "✕");
    }
}
