namespace Beeper
{
    /// <summary>
    /// The application set-up that a Windows Forms project for .NET generates; a net48 build
    /// does not generate it.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
