// Global using directives

global using System.Net.Http.Json;

global using Microsoft.AspNetCore.Components.Forms;

global using Microsoft.AspNetCore.Components.Routing;

global using Microsoft.AspNetCore.Components.Web;

global using Microsoft.AspNetCore.Components.Web.Virtualization;

global using Microsoft.JSInterop;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Framework.Presentation.PWAComponents
{
    /// <summary>
    /// Component that renders nothing: its render tree is empty and it takes no parameters. The
    /// global usings above apply to every file in this project.
    /// </summary>
    public class _Imports : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
        }
    }
}
