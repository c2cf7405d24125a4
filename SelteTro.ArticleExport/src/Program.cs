/*
 * Starts the Windows Forms app. It first runs the Velopack bootstrap and registers code-page
 * encodings. It then either shows a simulated update dialog for --preview-update-ui, or reads
 * settings.json, normalizes the feed URL and checks for a newer version before the main form
 * opens. A found update downloads on a worker thread behind a modal progress dialog. Any bootstrap
 * or update failure is only written to standard error, so the main form still starts.
 */
using System.Windows.Forms;
using SelteTro.ArticleExport.Config;
using System.Text;

namespace SelteTro.ArticleExport
{
    internal static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Important för Velopack exe-hooks: initiera bootstrapen innan appen startas.
            try
            {
                Velopack.VelopackApp.Build().Run();
            }
            catch (Exception ex)
            {
                // Vi vill inte stoppa själva appen här; ett litet konsolspår räcker för felsökning.
                Console.Error.WriteLine("VeloPack bootstrap failed: " + ex.Message);
            }

            // Helt nödvändigt för ISO-8859-1 i appen -> annars får inte encoding.GetBytes("ISO-8859-1") någon encoding alls att arbeta med.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            Application.EnableVisualStyles();
            ApplicationConfiguration.Initialize();

            // The preview path shows only the simulated progress dialog and then the main form; it
            // never reads settings or contacts a feed.
            if (IsUpdateUiPreviewRequested(args))
            {
                ShowSimulatedUpdateDownloadProgress();
                Application.Run(new Form1());
                return;
            }

            try
            {
                var config = AppSettings.Load();
                // Load never returns null, so config is always set; a missing or blank URL comes
                // back unchanged and skips the update check.
                var updateFeedUrl = GetVeloPackFeedUrl(config?.VeloPack_UpdateUrl);

                if (!string.IsNullOrWhiteSpace(updateFeedUrl))
                {
                    UpdateMyApp(updateFeedUrl);
                }
            }
            catch (Exception ex)
            {
                // En uppdateringskollning får inte hindra själva programmet från att starta.
                Console.Error.WriteLine("VeloPack update attempt failed: " + ex.Message);
            }

            Application.Run(new Form1());
        }

        private static bool IsUpdateUiPreviewRequested(string[] args)
        {
            // Matches the flag case-insensitively anywhere in args, so --Preview-Update-UI also
            // triggers the preview.
            return Array.Exists(args, arg => string.Equals(arg, "--preview-update-ui", StringComparison.OrdinalIgnoreCase));
        }

        private static void ShowSimulatedUpdateDownloadProgress()
        {
            using var progressForm = new DownloadProgressForm();

            // Subscribed before ShowDialog so the loop starts once the dialog is visible; it
            // reports 0, 5, … 100 (21 steps, about 100 ms apart), then closes the form so
            // ShowDialog returns.
            progressForm.Shown += async (_, _) =>
            {
                for (var progress = 0; progress <= 100; progress += 5)
                {
                    progressForm.UpdateProgress(progress);
                    await Task.Delay(100);
                }

                progressForm.Close();
            };

            progressForm.ShowDialog();
        }

        private static string GetVeloPackFeedUrl(string configuredUrl)
        {
            if (string.IsNullOrWhiteSpace(configuredUrl))
            {
                return configuredUrl;
            }

            var normalizedUrl = configuredUrl.Trim();

            if (!Uri.TryCreate(normalizedUrl, UriKind.Absolute, out var uri))
            {
                return normalizedUrl;
            }

            var path = uri.AbsolutePath.TrimEnd('/');

            if (path.EndsWith("/releases", StringComparison.OrdinalIgnoreCase))
            {
                return normalizedUrl.TrimEnd('/');
            }

            var builder = new UriBuilder(uri)
            {
                Path = path + "/releases"
            };

            return builder.Uri.ToString().TrimEnd('/');
        }

        private static void UpdateMyApp(string updateUrl)
        {
            if (string.IsNullOrWhiteSpace(updateUrl))
            {
                return;
            }

            try
            {
                var mgr = new Velopack.UpdateManager(updateUrl);
                // Blocks startup until the feed answers; null means no newer version, and feed or
                // network errors fall to the catch below, which only logs.
                var newVersion = mgr.CheckForUpdatesAsync().GetAwaiter().GetResult();

                if (newVersion == null)
                {
                    // Ingen ny version tillgänglig.
                    return;
                }

                // Returns only after the progress dialog closes and rethrows any download failure,
                // so the restart prompt appears only after a successful download.
                DownloadUpdatesWithProgress(mgr, newVersion);

                var result = MessageBox.Show(
                    "En ny version av programmet har hämtats. Programmet måste startas om för att slutföra uppdateringen.\n\nVill du starta om nu?",
                    "Uppdatering tillgänglig",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    // Startar om appen och installerar den nya versionen direkt.
                    mgr.ApplyUpdatesAndRestart(newVersion);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("VeloPack update error: " + ex.Message);
            }
        }

        private static void DownloadUpdatesWithProgress(Velopack.UpdateManager mgr, Velopack.UpdateInfo newVersion)
        {
            using var progressForm = new DownloadProgressForm();
            Exception? downloadException = null;

            // The download runs on a thread-pool task so the modal dialog keeps pumping messages;
            // progress callbacks therefore arrive off the UI thread, and UpdateProgress marshals
            // them back. The exception is stored rather than left to escape the async void
            // handler, where this method could not catch it. The finally block closes the form
            // either way, so ShowDialog cannot hang.
            progressForm.Shown += async (_, _) =>
            {
                try
                {
                    await Task.Run(() => mgr.DownloadUpdates(newVersion, progressForm.UpdateProgress));
                }
                catch (Exception ex)
                {
                    downloadException = ex;
                }
                finally
                {
                    progressForm.Close();
                }
            };

            progressForm.ShowDialog();

            // Rethrown on the calling thread after ShowDialog returns, so UpdateMyApp logs it and
            // skips the restart prompt.
            if (downloadException is not null)
            {
                throw downloadException;
            }
        }

        /// <summary>
        /// Modal dialog with a label and a 0–100 bar; it has no title-bar buttons, so closing is
        /// left to the code's Close calls.
        /// </summary>
        private sealed class DownloadProgressForm : Form
        {
            private readonly Label _statusLabel;
            private readonly ProgressBar _progressBar;

            public DownloadProgressForm()
            {
                Text = "Uppdatering";
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterScreen;
                MaximizeBox = false;
                MinimizeBox = false;
                ControlBox = false;
                ShowInTaskbar = false;
                ClientSize = new System.Drawing.Size(380, 100);

                _statusLabel = new Label
                {
                    AutoSize = false,
                    TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                    Text = "Laddar ner ny version... 0%",
                    Location = new System.Drawing.Point(12, 12),
                    Size = new System.Drawing.Size(356, 24)
                };

                _progressBar = new ProgressBar
                {
                    Location = new System.Drawing.Point(12, 48),
                    Size = new System.Drawing.Size(356, 23),
                    Minimum = 0,
                    Maximum = 100,
                    Style = ProgressBarStyle.Continuous
                };

                Controls.Add(_statusLabel);
                Controls.Add(_progressBar);
            }

            public void UpdateProgress(int progress)
            {
                // Ignores progress reports that arrive after the using block has disposed the
                // dialog.
                if (IsDisposed)
                {
                    return;
                }

                // Worker-thread calls are queued to the UI thread with BeginInvoke, which does not
                // wait, so the download is not held up by the UI.
                if (InvokeRequired)
                {
                    BeginInvoke(new Action<int>(UpdateProgress), progress);
                    return;
                }

                // Clamps to the bar's range because ProgressBar.Value throws outside
                // Minimum..Maximum; for example, -3 shows 0% and 120 shows 100%.
                var safeProgress = Math.Max(0, Math.Min(100, progress));
                _progressBar.Value = safeProgress;
                _statusLabel.Text = $"Laddar ner ny version... {safeProgress}%";
            }
        }
    }
}
