/*
 * Names the temperature scale extra log information was recorded in.
 */
namespace DataViewerPipelineCommon
{
    public enum LogAdditionalInformationAcquiredIn
    {
        Unknown,
        Celcius,
        Fahrenheit
    };
}
