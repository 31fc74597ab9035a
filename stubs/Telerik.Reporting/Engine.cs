// A stand-in for Telerik Reporting's report processing, written for this project. Not the vendor's code.
using System;
namespace Telerik.Reporting.Processing
{
    static class ReportEngine
    {
        internal static string FormatValue(string format, object value) { return value == null ? "" : string.IsNullOrEmpty(format) ? value.ToString() : string.Format(format, value); }
        internal static string RenderText(Report report) { throw new NotImplementedException(); }
    }
}
