namespace Evnerix.Middlelayer.Log
{
    /// <summary>
    /// Log family; each family has its own collection (MiddleLayerLogs, BigDataLogs, DataAnalysisLogs, IoTLogs).
    /// </summary>
    public enum LogModule
    {
        MiddleLayer,
        BigData,
        DataAnalysis,
        Iot
    }

    /// <summary>
    /// Producers of the BigData and DataAnalysis log families, stored as int in each record.
    /// </summary>
    public enum BigDataModule
    {
        Collect,
        Compute,
        Analysis,
        Report
    }

    /// <summary>
    /// Producers of the IoT log family, stored as int in each record.
    /// </summary>
    public enum IoTModule
    {
        Gateway,
        Collector,
        Transfer
    }

    /// <summary>
    /// One log record as GetLogs returns it.
    /// </summary>
    public class ResponseLog
    {
        public string Id { get; set; }
        public string LevelName { get; set; }
        public int Level { get; set; }
        public string Time { get; set; }
        public string Message { get; set; }
        public string Module { get; set; }
    }
}
