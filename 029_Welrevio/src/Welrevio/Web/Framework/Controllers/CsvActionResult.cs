using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;

namespace Welrevio.Web.Framework.Controllers
{
    /// <summary>
    /// Represents a file result that renders a CSV file.
    /// </summary>
    /// <typeparam name="T">The type of the data to render.</typeparam>
    public sealed class CsvActionResult<T> : FileResult
    {
        /// <summary>
        /// The data to render
        /// </summary>
        private readonly IQueryable<T> _rows;

        /// <summary>
        /// Initializes a new instance of the <see cref="CsvActionResult&lt;T&gt;" /> class.
        /// </summary>
        /// <param name="rows">The rows to render.</param>
        public CsvActionResult(IQueryable<T> rows)
            : base("text/csv")
        {
            _rows = rows;
        }

        /// <summary>
        /// Renders the data as a CSV file.
        /// </summary>
        /// <param name="response">The response.</param>
        protected override void WriteFile(HttpResponseBase response)
        {
            Stream outputStream = response.OutputStream;

            using (var memoryStream = new MemoryStream())
            {
                WriteCsv(memoryStream);
                outputStream.Write(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
            }
        }

        /// <summary>
        /// Writes the CSV to the specified stream.
        /// </summary>
        /// <param name="stream">The stream to write to.</param>
        private void WriteCsv(Stream stream)
        {
            var streamWriter = new StreamWriter(stream, Encoding.Default);

            WriteHeaderLine(streamWriter);
            streamWriter.WriteLine();
            WriteRows(streamWriter);

            streamWriter.Flush();
        }

        /// <summary>
        /// Writes the header line.
        /// </summary>
        /// <param name="streamWriter">The stream writer.</param>
        private void WriteHeaderLine(StreamWriter streamWriter)
        {
            //The header line is built from the property names of T.
            PropertyInfo[] properties = typeof(T).GetProperties();

            foreach (PropertyInfo propInfo in properties)
            {
                WriteValue(streamWriter, propInfo.Name);
            }
        }

        /// <summary>
        /// Writes the rows.
        /// </summary>
        /// <param name="streamWriter">The stream writer.</param>
        private void WriteRows(StreamWriter streamWriter)
        {
            foreach (T dataRow in _rows)
            {
                PropertyInfo[] properties = typeof(T).GetProperties();

                foreach (PropertyInfo propInfo in properties)
                {
                    WriteValue(streamWriter,
                        Convert.ToString(propInfo.GetValue(dataRow, null)));
                }
                streamWriter.WriteLine();
            }
        }

        /// <summary>
        /// Writes the value.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="value">The value.</param>
        private static void WriteValue(StreamWriter writer, String value)
        {
            writer.Write("\"");

            if (value != null)
            {
                writer.Write(value.Replace("\"", "\"\""));
            }
            else
            {
                writer.Write("");
            }

            writer.Write("\",");
        }

    }
}
