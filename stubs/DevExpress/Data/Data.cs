// Stands in for DevExpress.Data (data controller switches, summary kinds).
namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    public static class CurrencyDataController
    {
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}
