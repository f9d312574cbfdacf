// Stand-in for Microsoft.AppCenter.Analytics, which the NuGet copy served here does not hold.
// It sends nothing: each event is written as one line to standard output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        public static void TrackEvent(String name, IDictionary<String, String> properties = null)
        {
            Console.WriteLine("Analytics: " + name + (properties == null ? "" : " " + String.Join(", ", properties.Select(p => p.Key + "=" + p.Value))));
        }
    }
}
