/*
 * Reads optional settings from a JSON file, by default settings.json beside the executable, and
 * returns defaults whenever the file is missing, unreadable or unparsable.
 */
using System;
using System.IO;
using System.Text.Json;

namespace SelteTro.ArticleRegister.Config;

public sealed class AppSettings
{
    public string? VeloPack_UpdateUrl { get; set; }

    public static AppSettings Load(string? path = null)
    {
        string filePath = path ?? Path.Combine(AppContext.BaseDirectory, "settings.json");
        if (!File.Exists(filePath))
        {
            return new AppSettings();
        }
        try
        {
            string json = File.ReadAllText(filePath);
            // Property names match regardless of case, so a key such as veloPack_updateUrl still
            // fills VeloPack_UpdateUrl.
            var opts = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
            // A JSON null literal deserializes to null, which falls back to defaults here.
            return JsonSerializer.Deserialize<AppSettings>(json, opts) ?? new AppSettings();
        }
        catch
        {
            return new AppSettings();
        }
    }
}
