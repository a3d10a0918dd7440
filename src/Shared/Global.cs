namespace FrameworkPresentation.Shared.Global
{
    public static class SharedApplication
    {
        public static ITokenManager TokenManager { get; set; }
    }

    public enum AlertType
    {
        Error
    }

    /// <summary>
    /// Hands an alert to whatever page listens to Alert.
    /// </summary>
    public static class AlertManager
    {
        public static event Action<string, string, AlertType> Alert;

        public static void ShowAlert(string title, string message, AlertType type)
        {
            Alert?.Invoke(title, message, type);
        }
    }

    /// <summary>
    /// Hands the loading overlay's message and visibility to whatever page listens to Loader.
    /// </summary>
    public static class LoaderManager
    {
        public static event Action<string, bool> Loader;

        public static void ShowLoader(string message, bool show)
        {
            Loader?.Invoke(message, show);
        }
    }
}
