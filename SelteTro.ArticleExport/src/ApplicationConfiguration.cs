namespace SelteTro.ArticleExport
{
    /// <summary>
    /// The .NET Windows Forms SDK generates this class; on .NET Framework it is written here and
    /// does what that framework offers of it.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
