namespace NORSALIO.ProgressBar {
    /// <summary>
    /// EdgeStyle enum definition
    /// </summary>
    public enum EdgeStyle { Square, Round }
}
