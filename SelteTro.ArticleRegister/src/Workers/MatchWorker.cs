/*
 * Helpers for a background worker: they find a row in an EPPlus worksheet, parse numbers using
 * Swedish number formats, check descriptions for an asterisk, and compare prices and strings. The
 * constructor turns on progress reporting and cancellation so the work can report progress and be
 * stopped. The helpers share no state and need no call order.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using OfficeOpenXml;

namespace SelteTro.ArticleRegister.Workers
{
    public partial class MatchWorker : BackgroundWorker
    {
        public MatchWorker()
        {
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }
        private int FindEndRowIndex(ExcelWorksheet worksheet, int lastRow)
        {
            // An empty sheet has a null Dimension, which counts as 0 rows, so the loop is skipped.
            // Example: with lastRow 10 and "SLUT" in row 15 the result is 15; with no such row it
            // is 11.
            for (int i = lastRow + 1; i <= (worksheet.Dimension?.End.Row ?? 0); i++)
            {
                if (IsRowContainingText(worksheet, i, "SLUT"))
                    return i;
            }
            return lastRow + 1;
        }
        private bool IsRowContainingText(ExcelWorksheet worksheet, int rowIndex, string text)
        {
            for (int i = 1; i <= (worksheet.Dimension?.End.Column ?? 0); i++)
            {
                // The whole cell text must equal the given text, ignoring case, so "SLUT totalt"
                // does not match. Empty cells become "" and never match.
                if ((worksheet.Cells[rowIndex, i]?.Value?.ToString() ?? "").Equals(text, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
        private bool TryToDoubleSwedish(object value, out double result)
        {
            // On every false return, result stays 0.
            result = 0;
            if (value == null)
                return false;

            // Handle numeric types directly
            if (value is double d)
            {
                result = d;
                return true;
            }

            if (value is float f)
            {
                result = f;
                return true;
            }

            if (value is decimal dec)
            {
                result = (double)dec;
                return true;
            }

            // Swedish formatting uses a comma as the decimal separator, so "1,5" parses as 1.5.
            CultureInfo culture = new CultureInfo("sv-SE");

            // Handle string conversion using TryParse
            if (value is string s && double.TryParse(s,
                    NumberStyles.Any,
                    culture,
                    out result))
            {
                return true;
            }

            // Handle other convertible types
            if (value is IConvertible convertible)
            {
                try
                {
                    result = convertible.ToDouble(culture);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }
        private bool TryParseDecimalSwedish(string priceString, out decimal result)
        {
            CultureInfo culture = new CultureInfo("sv-SE");
            return decimal.TryParse(priceString,
                NumberStyles.Any,
                culture,
                out result);
        }
        private bool DescriptionContainsAsterisk(string description)
        {
            return !string.IsNullOrWhiteSpace(description) &&
                   description.Contains("*", StringComparison.Ordinal);
        }

        private bool HasDiscontinuedDescription(dynamic priceListItem)
        {
            // Access properties dynamically
            var svalue = GetPropertyValue(priceListItem, "DescriptionSV");
            var engValue = GetPropertyValue(priceListItem, "DescriptionEN");

            // True when the Swedish or the English description contains an asterisk.
            return (DescriptionContainsAsterisk(svalue) ||
                    DescriptionContainsAsterisk(engValue));
        }
        private bool PricesEqual(double? price1, double? price2, double tolerance = 0.001)
        {
            // Two missing prices count as equal, and a single missing price counts as unequal.
            if (!price1.HasValue && !price2.HasValue)
                return true;

            if (!price1.HasValue || !price2.HasValue)
                return false;

            // The comparison is strictly less than the tolerance, so 10.0 and 10.0005 are equal
            // but 10.0 and 10.002 are not.
            return Math.Abs(price1.Value - price2.Value) < tolerance;
        }
        private bool EqualsIgnoreCase(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
