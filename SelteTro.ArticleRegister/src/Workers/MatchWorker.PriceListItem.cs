/*
 * Reads named values from a dynamic price-list item and writes two of them into a worksheet row.
 * The values are read from an ExpandoObject's dictionary or, for other objects, by reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text.Json;
using System.Windows.Forms;
using OfficeOpenXml;

namespace SelteTro.ArticleRegister.Workers;

public partial class MatchWorker : BackgroundWorker
{
    /// <summary>
    /// Gives the value as a string, or null when HasProperty rejects the name, the value is missing
    /// or null, or any step throws.
    /// </summary>
    private string GetPropertyValue(dynamic obj, string propertyName)
    {
        if (!HasProperty(obj, propertyName))
            return null;

        try
        {
            Type type = obj.GetType();

            // För ExpandoObject och liknande
            if (type == typeof(System.Dynamic.ExpandoObject))
            {
                // ExpandoObject members are dictionary entries rather than reflected properties,
                // so they are looked up by key.
                var dict = (IDictionary<string, object>)obj;
                return dict.TryGetValue(propertyName, out var value) ? value?.ToString() : null;
            }

            // För vanliga .NET-objekt
            var propInfo = type.GetProperty(propertyName);
            return propInfo?.GetValue(obj)?.ToString();
        }
        catch
        {
            return null;
        }
    }

    private void UpdateRowWithPriceListData(ExcelWorksheet worksheet, int rowIndex, dynamic priceListItem)
    {
        string enTitle = GetPropertyValue(priceListItem, "DescriptionEN");
        string ean = GetPropertyValue(priceListItem, "EAN");

        // Null or empty values leave the existing cells in columns 9 and 11 unchanged instead of
        // blanking them.
        if (!string.IsNullOrEmpty(enTitle))
            worksheet.Cells[rowIndex, 9].Value = enTitle;

        if (!string.IsNullOrEmpty(ean))
            worksheet.Cells[rowIndex, 11].Value = ean;
    }
}
