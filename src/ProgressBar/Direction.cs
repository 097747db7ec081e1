namespace NORSALIO.ProgressBar {
    /// <summary>
    /// Direction enum definition
    /// </summary>
    public enum Direction { Vertical, Horizontal }
}
