// Stands in for DevExpress.Data (data controller switches, summary kinds).
namespace DevExpress.Data
{
    public enum SummaryItemType { None, Sum, Count }

    public static class CurrencyDataController
    {
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}
