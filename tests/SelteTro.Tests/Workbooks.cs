using System.Reflection;
using OfficeOpenXml;
using Xunit;

// The tests open forms on the test thread; one at a time keeps Windows Forms on one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelteTro.Tests;

/// <summary>
/// Builds the small register workbooks the tests run on, and reaches the forms' private members.
/// </summary>
internal static class Workbooks
{
    public const int FirstArticleRow = 12;

    public static string NewFolder()
    {
        var folder = Path.Combine(Path.GetTempPath(), "SelteTro.Tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// Writes a register with a title in A1, headers in row 11 up to BN, the article rows
    /// (column letter to value) from row 12 and "SLUT" in B of the row after the last article.
    /// </summary>
    public static string Register(string folder, params (string Sheet, Dictionary<string, object>[] Rows)[] sheets)
    {
        var path = Path.Combine(folder, "Artikelregister.xlsx");
        using var package = new ExcelPackage();
        foreach (var (sheet, rows) in sheets)
        {
            var worksheet = package.Workbook.Worksheets.Add(sheet);
            worksheet.Cells["A1"].Value = "Artikelregister";
            for (var column = 1; column <= 66; column++)
                worksheet.Cells[FirstArticleRow - 1, column].Value = $"H{column}";

            var row = FirstArticleRow;
            foreach (var cells in rows)
            {
                foreach (var cell in cells)
                    worksheet.Cells[$"{cell.Key}{row}"].Value = cell.Value;
                row++;
            }

            worksheet.Cells[row, 2].Value = "SLUT";
        }

        package.SaveAs(new FileInfo(path));
        return path;
    }

    public static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(owner)!;

    public static void SetField(object owner, string name, object value) =>
        owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(owner, value);
}
