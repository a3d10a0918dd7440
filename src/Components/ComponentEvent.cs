/*
 * Message sent through OnCommand: a command name plus its positional argument values.
 */
namespace Framework.Presentation.PWAComponents.Components
{
    public class ComponentEvent
    {
        public string CommandName { get; set; }
        public List<object> Values { get; set; }
    }
}
