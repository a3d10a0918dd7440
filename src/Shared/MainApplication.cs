using Framework.Presentation.PWA.Shared.Interface;

namespace Framework.Presentation.PWA.Shared
{
    public static class MainApplication
    {
        /// <summary>
        /// The modules the application registered; the master-detail host looks up screens here.
        /// </summary>
        public static List<IBaseModule> Modules { get; } = new List<IBaseModule>();
    }
}
