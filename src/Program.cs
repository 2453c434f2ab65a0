namespace Beeper
{
    /// <summary>
    /// Opens MainWidget first, so it is OpenForms[0], which HistoryForm reads history from.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();
            Application.Run(new MainWidget());
        }
    }
}
