/*
 * Empty class, kept as the type of BaseCommand.KeyboardShortCut.
 */
namespace Framework.Presentation.PWAComponents.Command
{
   public class KeyboardShortCut
    {
    }
}
