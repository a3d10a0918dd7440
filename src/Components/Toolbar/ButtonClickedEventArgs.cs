/*
 * Event arguments that identify a clicked button by its Guid Id.
 */
using System;

namespace Framework.Presentation.PWAComponents.Components.Toolbar
{
    public class ButtonClickedEventArgs : EventArgs
    {
        public Guid Id { get; set; }
    }
}
