namespace DataViewerPipelineCommon
{
    /// <summary>
    /// This is used to determine what kind of MS Addin we've got
    /// </summary>
    public enum MSAddInClass
    {
        /// <summary>
        /// Viewer takes the value 2 from following Source.
        /// </summary>
        Unknown = 0,
        Source = 1,
        Viewer
    }
}
