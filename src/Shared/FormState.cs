namespace FrameworkPresentation.Shared
{
    /// <summary>
    /// The state of a screen. The list, the host, the form and the commands name the same states
    /// differently, so each state carries all of its names.
    /// </summary>
    public enum FormState
    {
        None = 0,
        ViewList = None,
        Insert = 1,
        Add = Insert,
        AddNew = Insert,
        Update = 2,
        Edit = Update,
        Show = 3
    }

    public class FormStateChangingEventArgs : EventArgs
    {
        public FormState OldFormState { get; set; }
        public FormState NewFormState { get; set; }
        public bool Cancel { get; set; }
    }

    public class FormStateChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The signed-in user and the permissions granted to it; the application that uses the
    /// library implements it and hands it in.
    /// </summary>
    public interface ITokenManager
    {
        string UserName { get; }
        bool HavePermission(Guid id);
        event EventHandler ApplicationOrDomainChanged;
    }
}
