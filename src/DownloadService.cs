/*
 * Passes base64 file content and a file name to the browser-side saveBase64AsFile function; the
 * returned ValueTask completes when that script call finishes.
 */
using Microsoft.JSInterop;
using System.Threading.Tasks;

namespace Framework.Presentation.PWAComponents
{
    public class DownloadService
    {
        private readonly IJSRuntime _jsRuntime;

        public DownloadService(IJSRuntime jsRuntime)
        {
            _jsRuntime = jsRuntime;
        }

        public ValueTask SaveBase64AsFile(string base64, string fileName)
        {
            return _jsRuntime.InvokeVoidAsync("saveBase64AsFile", base64, fileName);
        }

    }
}
