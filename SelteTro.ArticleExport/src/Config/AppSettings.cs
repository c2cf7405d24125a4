/*
 * Reads optional settings from a JSON file, by default settings.json beside the executable,
 * matching property names case-insensitively. A missing file, unreadable or malformed JSON, or a
 * literal JSON null each yield a fresh instance with no update URL, so callers never receive null.
 */
using System.IO;
using System.Text.Json;

namespace SelteTro.ArticleExport.Config
{
    public sealed class AppSettings
    {
        public string? VeloPack_UpdateUrl
        {
            get; set;
        }

        public static AppSettings Load(string? path = null)
        {
            var filePath = path ?? Path.Combine(AppContext.BaseDirectory, "settings.json");

            if (!File.Exists(filePath))
            {
                return new AppSettings();
            }

            try
            {
                string json = File.ReadAllText(filePath);

                var options = new JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                };

                return JsonSerializer.Deserialize<AppSettings>(json, options) ?? new AppSettings();
            }
            catch
            {
                return new AppSettings();
            }
        }
    }
}
