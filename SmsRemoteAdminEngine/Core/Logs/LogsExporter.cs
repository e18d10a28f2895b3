using System.IO;
using System.Net;

using SmsRemoteAdminEngine.Controls.Lists;

namespace SmsRemoteAdminEngine.Core.Logs
{
    /// <summary>
    /// Writes the entries of a logs list to an HTML file.
    /// </summary>
    public class LogsExporter
    {
        public void ExportToHtml(string fileName, ListLogs list)
        {
            // Creates or overwrites the file. StreamWriter writes UTF-8 by default, which matches
            // the meta charset.
            using (StreamWriter _writer = new StreamWriter(fileName))
            {
                _writer.WriteLine("<html><head><meta charset=\"utf-8\"><title>SMSRemoteAdmin log</title></head><body>");
                foreach (LogEntry _entry in list.Items)
                {
                    // Header and lines are HTML-encoded. The stamps hold only digits and
                    // separators.
                    _writer.WriteLine("<h3>{0}</h3>", WebUtility.HtmlEncode(_entry.Header));
                    _writer.WriteLine("<p>Date/Time : {0} {1}</p>", _entry.DateStamp, _entry.TimeStamp);
                    _writer.WriteLine("<ul>");
                    // Iterates a copy rather than the live list of lines.
                    foreach (LogLine _line in _entry.Content.ToArray())
                    {
                        _writer.WriteLine("<li>{0}</li>", WebUtility.HtmlEncode(_line.ToString()));
                    }
                    _writer.WriteLine("</ul>");
                }
                _writer.WriteLine("</body></html>");
            }
        }
    }
}
