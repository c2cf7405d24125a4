using System.ComponentModel;
using System.Dynamic;
using OfficeOpenXml;
using MiniExcelLibs;

namespace SelteTro.ArticleRegister.Workers
{   
    public partial class MatchWorker : BackgroundWorker
    {
        private int rowCount;
        private int processedRows;
        private HashSet<string> articleRegisterSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Each call counts one more processed row; the result never exceeds 100.
        /// </summary>
        private int ProgressPercentage()
        {
            processedRows++;
            return Math.Min(100, processedRows * 100 / rowCount);
        }

        /// <summary>
        /// MiniExcel's dynamic rows are ExpandoObjects, whose members are dictionary keys; an
        /// ordinary object needs a public property of that name.
        /// </summary>
        private bool HasProperty(object? obj, string propertyName)
        {
            if (obj is ExpandoObject expando)
                return ((IDictionary<string, object?>)expando).ContainsKey(propertyName);

            return obj?.GetType().GetProperty(propertyName) != null;
        }
    }
}
