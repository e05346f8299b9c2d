/*
 * Parses the first argument as an invariant-culture date-time and stores any order and clock given
 * after it through TimeServices. It then prints the library name and version, the stored settings,
 * the value formatted by TimeServices, and the three format descriptions.
 */
using System;
using System.Globalization;
using DataViewerPipelineCommon;

namespace DataViewerPipelineCommon.Example
{
    /// <summary>
    /// Stores the date order and clock when they are given, then prints a date-time in the stored format.
    /// Usage: Example "2024-03-07 14:05:09" [USTime|UKTime [In12HourClock|In24HourClock]]
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The first argument is required; a missing argument makes the indexing throw before
            // anything is stored.
            DateTime value = DateTime.Parse(args[0], CultureInfo.InvariantCulture);
            if (args.Length > 1)
            {
                // Enum.Parse matches member names case-sensitively, so the argument must be
                // spelled as shown in the usage.
                TimeServices.SetTimeFormat((TimeServices.TimeChoices)Enum.Parse(typeof(TimeServices.TimeChoices), args[1]));
            }
            if (args.Length > 2)
            {
                TimeServices.SetTimeDisplayFormat((TimeServices.TimeDisplayFormat)Enum.Parse(typeof(TimeServices.TimeDisplayFormat), args[2]));
            }
            Console.WriteLine(DVPCVersionHolder.Name + " " + DVPCVersionHolder.Version);
            Console.WriteLine(TimeServices.GetTimeFormat() + " " + TimeServices.GetTimeDisplayFormat());
            Console.WriteLine(TimeServices.FormatDateTime(value));
            Console.WriteLine(TimeServices.GetTimeDescriptionForPrinting);
            // Only this description is applied as a .NET format string; the other two are printed
            // as text.
            Console.WriteLine(value.ToString(TimeServices.GetTimeDescriptionForDateTime));
            Console.WriteLine(TimeServices.GetTimeDescriptionForInAppPresentation);
        }
    }
}
