using System.ComponentModel;
using OfficeOpenXml;
using MiniExcelLibs;
using SelteTro.ArticleRegister.Models;

namespace SelteTro.ArticleRegister.Workers
{   
    public partial class MatchWorker : BackgroundWorker
    {
    }
}
