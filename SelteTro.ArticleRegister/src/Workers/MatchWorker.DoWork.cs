/*
 * Updates an article register worksheet from a price list on a background thread and saves the
 * result as a timestamped copy beside the register. The price list is read with MiniExcel into
 * three case-insensitive lookups. The register is opened with EPPlus, and its identifiers are
 * collected into a shared set. Each register row is then matched to a price list row, and its
 * status, description, column 9, EAN and price cells are rewritten. Optionally, price list rows
 * whose numbers appear in no register row are inserted as new rows. Results and errors go out only
 * through ReportProgress, and nothing is saved when a step throws or returns early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using MiniExcelLibs;
using OfficeOpenXml;

namespace SelteTro.ArticleRegister.Workers
{
    /// <summary>
    /// Background worker that matches a price list against an article register spreadsheet.
    /// </summary>
    public partial class MatchWorker : BackgroundWorker
    {
        /// <summary>
        /// Expects a five-item tuple: the register path, the price list path, the sheet name,
        /// whether to add missing articles, and whether HasDiscontinuedDescription should mark
        /// matched rows AD.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            try
            {
                // A wrong argument type is reported at 0 percent, and the work ends without
                // touching any file.
                if (!(e.Argument is Tuple<string, string, string, bool, bool> parameters))
                {
                    ReportProgress(0, "Invalid argument. Expected Tuple<string,string,string,bool,bool>.");
                    return;
                }

                var articleRegisterPath = parameters.Item1;
                var priceListPath = parameters.Item2;
                var sheetName = parameters.Item3;
                var addMissingArticles = parameters.Item4;
                var inactiveAsterisk = parameters.Item5;

                ReportProgress(0, $"Matching mot blad '{sheetName}'");

                // Load price list from MiniExcel into a dictionary keyed by article number
                var priceListRows = MiniExcel.Query(priceListPath, true).ToList();
                // Keys compare case-insensitively, so "ab-1" in the register finds "AB-1" in the
                // list.
                var priceListByArticle = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);  // ArticleNumber → row
                var priceListByAlt     = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);  // AltArticleNumber → row
                var priceListByEan     = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);  // EAN → row
                foreach (var row in priceListRows)
                {
                    var an  = GetPropertyValue(row, "ArticleNumber");
                    var alt = GetPropertyValue(row, "AltArticleNumber");
                    var ean = GetPropertyValue(row, "EAN");
                    // Only the first list row per key is kept, so a later duplicate ArticleNumber,
                    // AltArticleNumber or EAN is ignored; blank keys are skipped.
                    if (!string.IsNullOrEmpty(an)  && !priceListByArticle.ContainsKey(an))  { priceListByArticle[an] = row; }
                    if (!string.IsNullOrEmpty(alt) && !priceListByAlt.ContainsKey(alt))     { priceListByAlt[alt]     = row; }
                    if (!string.IsNullOrEmpty(ean) && !priceListByEan.ContainsKey(ean))     { priceListByEan[ean]     = row; }
                }

                ReportProgress(0, $"Läst {priceListRows.Count} artikelnummer från prislistan.");

                // Open the article register file (the file to be updated)
                using var package = new ExcelPackage(new FileInfo(articleRegisterPath), true);
                var worksheet = package.Workbook.Worksheets[sheetName];
                // A missing sheet ends the work before anything is written or saved.
                if (worksheet == null)
                {
                    ReportProgress(0, $"Sheet '{sheetName}' not found in '{articleRegisterPath}'.");
                    return;
                }

                var (startRow, endRow, _) = ExcelHelper.GetUsedRowIndices(worksheet, 12);
                // Clamped to at least 1, so an empty range such as start 12, end 11 gives 1 rather
                // than 0.
                rowCount = Math.Max(1, endRow - startRow + 1);

                FindEndRowIndex(worksheet, endRow);
                // Holds every register value from columns 5, 6 and 11, whichever column it came
                // from; the add-missing step tests list numbers against this set.
                articleRegisterSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                for (var r = startRow; r <= endRow; r++)
                {
                    // Rows containing "SLUT" are left out both here and in the matching loop
                    // below.
                    if (IsRowContainingText(worksheet, r, "SLUT"))
                    {
                        continue;
                    }

                    var an  = worksheet.Cells[r, 5].Value?.ToString();
                    var sn  = worksheet.Cells[r, 6].Value?.ToString();
                    var ean = worksheet.Cells[r, 11].Value?.ToString();
                    if (!string.IsNullOrEmpty(an))  { articleRegisterSet.Add(an); }
                    if (!string.IsNullOrEmpty(sn))  { articleRegisterSet.Add(sn); }
                    if (!string.IsNullOrEmpty(ean)) { articleRegisterSet.Add(ean); }
                }

                processedRows = 0;
                for (var i = startRow; i <= endRow; i++)
                {
                    if (IsRowContainingText(worksheet, i, "SLUT"))
                    {
                        continue;
                    }

                    var article = worksheet.Cells[i, 5].Value?.ToString();
                    var sName = worksheet.Cells[i, 6].Value?.ToString();
                    var description = worksheet.Cells[i, 7].Value?.ToString();

                    // regPrice is the register's current price from column 17, compared with the
                    // list price further down.
                    TryToDoubleSwedish(worksheet.Cells[i, 17].Value, out var regPrice);

                    // A row with neither column 5 nor column 6 filled is reported and skipped, so
                    // its status cell keeps its old value.
                    if (string.IsNullOrWhiteSpace(article) && string.IsNullOrWhiteSpace(sName))
                    {
                        ReportProgress(ProgressPercentage(), "Tom rad"); continue;
                    }

                    var ean = worksheet.Cells[i, 11].Value?.ToString();

                    dynamic row = null;
                    // Lookup order decides the match: column 5 is tried against ArticleNumber and
                    // then AltArticleNumber, column 6 against the same two, and EAN only last. For
                    // example, a row whose column 5 equals one list row's AltArticleNumber and
                    // whose EAN equals another's takes the AltArticleNumber match.
                    if (!string.IsNullOrEmpty(article) && priceListByArticle.TryGetValue(article, out var _row)) { row = _row; }
                    else if (!string.IsNullOrEmpty(article) && priceListByAlt.TryGetValue(article, out _row))    { row = _row; }
                    else if (!string.IsNullOrEmpty(sName)   && priceListByArticle.TryGetValue(sName, out _row))  { row = _row; }
                    else if (!string.IsNullOrEmpty(sName)   && priceListByAlt.TryGetValue(sName, out _row))      { row = _row; }
                    else if (!string.IsNullOrEmpty(ean)     && priceListByEan.TryGetValue(ean, out _row))        { row = _row; }

                    if (row == null)
                    {
                        // Unmatched rows get status AD, and all their other cells stay unchanged.
                        var label = string.IsNullOrWhiteSpace(article) ? sName : article;
                        ReportProgress(ProgressPercentage(), $"{label}: AD (inte med i prislistan)");
                        worksheet.Cells[i, 2].Value = "AD";
                        continue;
                    }

                    if (inactiveAsterisk && HasDiscontinuedDescription(row))
                    {
                        worksheet.Cells[i, 2].Value = "AD";
                        ReportProgress(ProgressPercentage(), $"{(article ?? sName)}: AD (prislistans DescriptionSV/DescriptionEN innehåller *)");
                        continue;
                    }

                    // Artikel har statusen aktiv i prislistan.
                    // Kontrollera om det finns förändringar mot Artikelregistret för aktiva artiklar.
                    var newStatus = string.Empty;
                    // newStatus collects one letter per kind of change, A for description and P
                    // for price, so a row with both becomes "AP"; arMatch collects the old -> new
                    // text for the progress message.
                    var arMatch = string.Empty;

                    // Normalize names / options using price list values
                    var newDescription = (string)GetPropertyValue(row, "DescriptionSV");
                    // The list's DescriptionEN is the value later written to column 9.
                    var releaseDate = (string)GetPropertyValue(row, "DescriptionEN");
                    var newEan = (string)GetPropertyValue(row, "EAN");

                    if (!string.IsNullOrEmpty(newDescription) && newDescription != description)
                    {
                        arMatch += $"'{description}' -> '{newDescription}' ";
                        worksheet.Cells[i, 7].Value = newDescription;
                        newStatus += "A";
                    }

                    // Column 9: Släppdatum – from DescriptionEN
                    if (!string.IsNullOrEmpty(releaseDate))
                    {
                        // Column 9 is overwritten whenever the list value is non-empty, without
                        // adding a status letter.
                        worksheet.Cells[i, 9].Value = releaseDate;
                    }

                    // Column 11: EAN (update if different)
                    var existingEan = worksheet.Cells[i, 11].Value?.ToString();
                    if (!string.IsNullOrEmpty(newEan) && newEan != existingEan)
                    {
                        // An EAN change is written but, like column 9, adds no status letter.
                        worksheet.Cells[i, 11].Value = newEan;
                    }

                    // A price list without a Price column reads as a null price.
                    var rowPrice = HasProperty(row, "Price") ? row.Price : null;
                    var price = rowPrice as string;
                    double priceListPrice;
                    decimal priceNum;
                    // Only a Price that is a string of blanks counts as no price; such rows get no
                    // P, and column 17 stays as it is.
                    if (price != null && string.IsNullOrWhiteSpace(price))
                    {
                        ReportProgress(ProgressPercentage(), $"{(article ?? sName)}: Inget pris.");
                    }
                    else if ((!TryToDoubleSwedish(rowPrice, out priceListPrice))
                        || !PricesEqual(priceListPrice, regPrice, 0.001))
                    {
                        // Reached when the list price can't be converted or PricesEqual, given a
                        // tolerance of 0.001, reports a difference from regPrice. The P is
                        // recorded even if the decimal parse below fails and column 17 keeps its
                        // old value.
                        arMatch += $"'{regPrice}' -> '{rowPrice}' ";
                        if (TryParseDecimalSwedish(rowPrice?.ToString() ?? "", out priceNum))
                        {
                            worksheet.Cells[i, 17].Value = priceNum;
                        }

                        newStatus += "P";
                    }

                    // Written even when empty, so an earlier status in column 2 is cleared for a
                    // row that now matches without changes.
                    worksheet.Cells[i, 2].Value = newStatus;
                    if (!string.IsNullOrWhiteSpace(newStatus))
                    {
                        ReportProgress(ProgressPercentage(), $"{article ?? sName}: {newStatus} {arMatch}");
                    }
                }

                // Added rows:
                if (addMissingArticles)
                {
                    ReportProgress(100, "Skapar nya rader för saknade artiklar..");
                    // Find price list rows not already referenced by ArticleNumber or AltArticleNumber in worksheet
                    var newRows = priceListRows
                        .Where(r =>
                        {
                            // A list row counts as missing only when neither its ArticleNumber nor
                            // its AltArticleNumber is in articleRegisterSet; EAN is not checked
                            // here.
                            var anVal = GetPropertyValue(r, "ArticleNumber");
                            return string.IsNullOrEmpty(anVal) || !articleRegisterSet.Contains(anVal);
                        })
                        .Where(r =>
                        {
                            var altVal = GetPropertyValue(r, "AltArticleNumber");
                            return string.IsNullOrEmpty(altVal) || !articleRegisterSet.Contains(altVal);
                        })
                        .ToList();

                    if (newRows.Count > 0)
                    {
                        // Inserts newRows.Count rows at endRow, passing 13 as the row whose style
                        // is copied; the existing row at endRow moves down below them.
                        worksheet.InsertRow(endRow, newRows.Count, 13); // styles are copied from row 13
                        // r starts one above endRow so the first ++r lands on endRow, the first
                        // inserted row; with endRow 50 and three new rows, they fill rows 50 to
                        // 52.
                        var r = endRow - 1;  // New rows are inserted before the last row 'SLUT'
                        foreach (var anRow in newRows)
                        {
                            ++r;
                            // AltArticleNumber is written to column 5 and ArticleNumber to column
                            // 6.
                            var anNum = GetPropertyValue(anRow, "AltArticleNumber");
                            var anSName = GetPropertyValue(anRow, "ArticleNumber");
                            var anDescription = GetPropertyValue(anRow, "DescriptionSV");
                            var anRelease = GetPropertyValue(anRow, "DescriptionEN");
                            var anEan = GetPropertyValue(anRow, "EAN");
                            var price = HasProperty(anRow, "Price") ? anRow.Price : null;

                            // Populate basic columns: status, article numbers, descriptions, release date and EAN
                            worksheet.Cells[r, 2].Value = "AKP"; // since newly added
                            worksheet.Cells[r, 5].Value = anNum;
                            worksheet.Cells[r, 6].Value = anSName;
                            worksheet.Cells[r, 7].Value = anDescription;
                            worksheet.Cells[r, 9].Value = anRelease;
                            worksheet.Cells[r, 11].Value = anEan;

                            decimal parsedPriceNum;
                            // When the price can't be parsed, column 17 of the new row is left
                            // unset.
                            if (TryParseDecimalSwedish(price?.ToString() ?? "", out parsedPriceNum))
                            {
                                worksheet.Cells[r, 17].Value = parsedPriceNum;
                            }

                            ReportProgress(100, $"Skapar {anSName}/{anNum}, {anDescription}, {price}");
                        }
                    }
                }

                var registerName = Path.GetFileNameWithoutExtension(articleRegisterPath);
                var dir = new FileInfo(articleRegisterPath).Directory?.FullName
                    ?? throw new InvalidOperationException("Unable to determine directory of article register file.");
                // The copy goes into the register's folder with a local-time prefix in yyyy-MM-dd
                // HHmm form followed by the register name and .xlsx; the opened file itself is not
                // saved over.
                var copyPath = Path.Combine(dir, $"{DateTime.Now:yyyy-MM-dd HHmm} {registerName}.xlsx");
                ReportProgress(100, "Skapar nytt artikelregister. '" + copyPath + "'.");
                ReportProgress(100, "Vänta...");
                package.SaveAs(new FileInfo(copyPath));
            }
            catch (Exception ex)
            {
                // Any failure, including the missing-directory case above, is reported as a
                // message at 0 percent, and because SaveAs comes last, no copy is written.
                ReportProgress(0, $"Fel: {ex.Message}");
            }
        }
    }
}
