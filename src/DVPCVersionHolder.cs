/*
 * Holds constant identity strings for this helper library, plus a static update address that stays
 * null until something assigns it.
 */
using System;

namespace DataViewerPipelineCommon
{
    public class DVPCVersionHolder
    {
        public const string CompanyName = "Contoso Corporation";
        public const string Version = "1.4.0.0";
        public const string Name = "Common Pipeline Helper Classes for ThermaData Studio";
        // This value is deliberately left null.
        public static string UpdateURL;
	   }
}
