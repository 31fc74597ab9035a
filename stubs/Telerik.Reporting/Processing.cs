// A stand-in for Telerik Reporting's processing side (processed items and the renderer), written for
// this project from how the program and its reports call it. Not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Telerik.Reporting.Processing
{
    public class ProcessingElement
    {
        public string Name { get; internal set; }
        internal ReportItem Item;
    }

    public class ElementCollection : List<ProcessingElement>
    {
        /// <summary>The elements named so; recursive also looks inside child sections.</summary>
        public ProcessingElement[] Find(string name, bool recursive)
        {
            var found = new List<ProcessingElement>();
            foreach (var e in this)
            {
                if (e.Name == name) found.Add(e);
                var d = e as DetailSection;
                if (recursive && d != null) found.AddRange(d.ChildElements.Find(name, true));
            }
            return found.ToArray();
        }
    }

    /// <summary>One processed text box: Value is what was evaluated (or set); Text is it formatted.</summary>
    public class TextBox : ProcessingElement
    {
        public object Value { get; set; }
        public string Text { get { return ReportEngine.FormatValue(((Reporting.TextBox)Item).Format, Value); } }
    }

    /// <summary>The detail section processed for one data row.</summary>
    public class DetailSection : ProcessingElement
    {
        public ElementCollection ChildElements { get; } = new ElementCollection();
    }

    public static class ReportProcessor
    {
        /// <summary>
        /// Processes the report and renders it as plain UTF-8 text lines whatever format is asked
        /// for; mimeType "text/plain" and extension "txt" say so.
        /// </summary>
        public static byte[] Render(string format, IReportDocument reportDocument, Hashtable deviceInfo, out string mimeType, out string extension, out Encoding encoding)
        {
            mimeType = "text/plain";
            extension = "txt";
            encoding = Encoding.UTF8;
            return encoding.GetBytes(ReportEngine.RenderText((Report)reportDocument));
        }
    }
}
