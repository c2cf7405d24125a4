/*
 * Runs the Velopack startup hooks, then, when an update feed is configured, checks it and installs
 * any newer version before the main form opens. Each step has its own catch that writes the error
 * to standard error, so a failure in either still lets the form start.
 */
using System.Windows.Forms;
using SelteTro.ArticleRegister.Config;

namespace SelteTro.ArticleRegister
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            // Velopacks exe-hooks måste köras innan appen startas.
            try
            {
                Velopack.VelopackApp.Build().Run();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("VeloPack bootstrap failed: " + ex.Message);
            }

            try
            {
                // A null or blank setting skips the update check entirely.
                var updateUrl = AppSettings.Load().VeloPack_UpdateUrl;
                if (!string.IsNullOrWhiteSpace(updateUrl))
                {
                    var mgr = new Velopack.UpdateManager(updateUrl);
                    var newVersion = mgr.CheckForUpdates();
                    if (newVersion != null)
                    {
                        // The download must come before the apply; both use the version object
                        // that the check returned.
                        mgr.DownloadUpdates(newVersion);
                        mgr.ApplyUpdatesAndRestart(newVersion);
                    }
                }
            }
            catch (Exception ex)
            {
                // En uppdateringskoll får inte hindra programmet från att starta.
                Console.Error.WriteLine("VeloPack update error: " + ex.Message);
            }

            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
