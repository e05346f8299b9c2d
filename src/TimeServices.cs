/*
 * Turns two per-user registry settings, date order and 12- or 24-hour clock, into date and time
 * format strings and formatted text. Two keys are opened once in the static constructor. Every
 * read goes to the main key, or to the low key if the main key could not be opened. Every setter
 * writes to both keys, so either read path sees the new value.
 */
using System;
using Microsoft.Win32;

namespace DataViewerPipelineCommon
{
    public static class TimeServices
    {
        private static readonly RegistryKey ConfigKey;
        private static readonly RegistryKey LowConfigKey;

        /// <summary>
        /// If creating the main key throws, the error is swallowed and the key is left null.
        /// Creating the low key is not wrapped, so an exception there escapes the static
        /// constructor.
        /// </summary>
        static TimeServices()
        {
            try
            {
                ConfigKey = Registry.CurrentUser.CreateSubKey("Software\\TORLANOR Ltd\\ThermaData Studio");
            }
            catch
            {
                ConfigKey = null;
            }
            LowConfigKey = Registry.CurrentUser.CreateSubKey("Software\\AppDataLow\\Software\\TORLANOR Ltd\\ThermaData Studio");
        }

        /// <summary>
        /// Only USTime puts the month first, and only In12HourClock adds the AM/PM designator. For
        /// 14:05:09 that gives 2:05:09 PM, or 14:05:09 otherwise. The "/" separator and "tt" come
        /// from the current culture.
        /// </summary>
        public static string FormatDateTime(DateTime value)
        {
            switch (RegistryValue)
            {
                case TimeChoices.USTime:
                    switch (DisplayRegistryValue)
                    {
                        case TimeDisplayFormat.In12HourClock:
                            return value.ToString("MM/dd/yyyy h:mm:ss tt");
                        default:
                            return value.ToString("MM/dd/yyyy HH:mm:ss");
                    }
                default:
                    switch (DisplayRegistryValue)
                    {
                        case TimeDisplayFormat.In12HourClock:
                            return value.ToString("dd/MM/yyyy h:mm:ss tt");
                        default:
                            return value.ToString("dd/MM/yyyy HH:mm:ss");
                    }
            }
        }

        /// <summary>
        /// These are descriptive labels for printed output, not .NET format strings; "mm" here
        /// stands for the month.
        /// </summary>
        public static string GetTimeDescriptionForPrinting
        {
            get
            {
                switch (RegistryValue)
                {
                    case TimeChoices.USTime:
                        switch (DisplayRegistryValue)
                        {
                                case TimeDisplayFormat.In12HourClock:
								return "mm-dd-yyyy h:mm:ss";
								default:
									return "mm-dd-yyyy hh:mm:ss";
							}
						default:
							switch (DisplayRegistryValue) {
								case TimeDisplayFormat.In12HourClock:
									return "dd-mm-yyyy h:mm:ss";
								default:
									return "dd-mm-yyyy hh:mm:ss";
							}
					}
			}
		}

		/// <summary>
		/// Same choice as FormatDateTime but with hyphens. These strings are valid .NET custom
		/// patterns.
		/// </summary>
		public static string GetTimeDescriptionForDateTime {
			get {
				switch (RegistryValue) {
					case TimeChoices.USTime:
						switch (DisplayRegistryValue) {
							case TimeDisplayFormat.In12HourClock:
								return "MM-dd-yyyy h:mm:ss tt";
							default:
								return "MM-dd-yyyy HH:mm:ss";
						}
					default:
						switch (DisplayRegistryValue) {
							case TimeDisplayFormat.In12HourClock:
								return "dd-MM-yyyy h:mm:ss tt";
							default:
								return "dd-MM-yyyy HH:mm:ss";
						}
				}
			}
		}

		/// <summary>
		/// Depends only on the date-order setting; the clock setting is ignored.
		/// </summary>
		public static string GetTimeDescriptionForInAppPresentation {
			get {
				switch (RegistryValue) {
					case TimeChoices.USTime:
						return "m-d-y";
					default:
						return"d-m-y";
				}
			}
		}

		/// <summary>
		/// Read fresh on each access. A missing value gives UKTime. Any stored integer is cast
		/// unchecked, so an unknown number is treated as day-first.
		/// </summary>
		private static TimeChoices RegistryValue
		{
			get
			{
				return (ConfigKey != null)
						? (TimeChoices)ConfigKey.GetValue("TimeFormat", (int)TimeChoices.UKTime)
						: (TimeChoices)LowConfigKey.GetValue("TimeFormat", (int)TimeChoices.UKTime);
			}
		}

		/// <summary>
		/// Same lookup as RegistryValue; a missing value gives In24HourClock.
		/// </summary>
		private static TimeDisplayFormat DisplayRegistryValue
		{
			get
			{
				return (ConfigKey != null)
						? (TimeDisplayFormat)ConfigKey.GetValue("TimeDisplayFormat", (int)TimeDisplayFormat.In24HourClock)
						: (TimeDisplayFormat)LowConfigKey.GetValue("TimeDisplayFormat", (int)TimeDisplayFormat.In24HourClock);
			}
		}

		/// <summary>
		/// Stored as these integers. Unknown is formatted like UKTime everywhere.
		/// </summary>
		public enum TimeChoices
		{
			Unknown = 0,
			UKTime = 1,
			USTime = 2
		}

		/// <summary>
		/// Unknown is formatted like In24HourClock everywhere.
		/// </summary>
		public enum TimeDisplayFormat
		{
			Unknown = 0,
			In24HourClock = 1,
			In12HourClock = 2
		}

		public static void SetTimeFormat(TimeChoices value) {
			// Need to write the value to the configuration area first, and the main area second
			if (ConfigKey != null)
			{
				ConfigKey.SetValue("TimeFormat", (int)(value));
			}
			LowConfigKey.SetValue("TimeFormat", (int)(value));
		}

		public static void SetTimeDisplayFormat(TimeDisplayFormat value)
		{
			// Need to write the value to the configuration area first, and the main area second
			if (ConfigKey != null)
			{
				ConfigKey.SetValue("TimeDisplayFormat", (int)(value));
			}
			LowConfigKey.SetValue("TimeDisplayFormat", (int)(value));
		}

		/// <summary>
		/// Returns the raw stored value, which may be Unknown or an undefined number.
		/// </summary>
		public static TimeChoices GetTimeFormat()
		{
			return RegistryValue;
		}

		public static TimeDisplayFormat GetTimeDisplayFormat()
		{
			return DisplayRegistryValue;
		}

	}
}
