namespace ValvitiaShow
{
    /// <summary>
    /// Application-wide settings.
    /// </summary>
    internal class Config
    {
        /// <summary>
        /// The application's name, as the registration dialogs show it.
        /// </summary>
        public const string Application = "Valvitia";
    }
}
