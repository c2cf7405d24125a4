using OfficeOpenXml;

namespace SelteTro.ArticleRegister.Workers
{
    public static class ExcelHelper
    {
        /// <summary>
        /// Returns the first data row as given, the last row from it on that holds any value (in a
        /// register the "SLUT" row) and the last column that holds a value in those rows. A sheet
        /// with nothing from startRow on gives an endRow below startRow.
        /// </summary>
        public static (int startRow, int endRow, int lastColumn) GetUsedRowIndices(ExcelWorksheet worksheet, int startRow)
        {
            int endRow = startRow - 1, lastColumn = 0;
            var dimension = worksheet.Dimension;
            if (dimension == null || dimension.End.Row < startRow)
                return (startRow, endRow, lastColumn);

            // The range enumerates only cells that exist, so empty cells cost nothing.
            foreach (var cell in worksheet.Cells[startRow, 1, dimension.End.Row, dimension.End.Column])
            {
                if (cell.Value == null)
                    continue;
                endRow = Math.Max(endRow, cell.Start.Row);
                lastColumn = Math.Max(lastColumn, cell.Start.Column);
            }

            return (startRow, endRow, lastColumn);
        }
    }
}
