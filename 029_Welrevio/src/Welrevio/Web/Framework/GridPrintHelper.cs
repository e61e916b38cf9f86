/*
 * Renders any queryable sequence as a plain HTML table for printing, with one header cell per
 * public property of the element type and one row per element.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Welrevio.BO.Security.Maestro;

namespace Welrevio.Web.Framework
{
    public static class GridPrintHelper
    {
        /// <summary>
        /// The mvc grid.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        /// <typeparam name="T">
        /// Type of grid
        /// </typeparam>
        /// <returns>
        /// A string with the html to build grid.
        /// </returns>
        public static String MvcJqGridPrint<T>(IQueryable<T> model)
        {

            // The header comes from typeof(T), not from the items, so an empty query still
            // produces a header row and an empty body.
            var headerRow = WriteHeaderLine(model);
            var rows = WriteRows(model);

            // The table id lstPrint is fixed, so two tables from these methods on one page share
            // that id.
            return String.Format("<table id='lstPrint' style='width: 100%'><thead>{0}</thead><tbody>{1}</tbody></table>", headerRow, rows);
        }

        /// <summary>
        /// The mvc grid.
        /// </summary>
        /// <param name="helper">
        /// The helper.
        /// </param>
        /// <param name="model">
        /// The model.
        /// </param>
        /// <typeparam name="T">
        /// Type of grid
        /// </typeparam>
        /// <returns>
        /// A string with the html to build grid.
        /// </returns>
        public static String MvcJqGridPrint<T>(
            this HtmlHelper helper, 
            IQueryable<T> model)
        {

            // Produces the same output as the static overload; the HtmlHelper is not used.
            var headerRow = WriteHeaderLine(model);
            var rows = WriteRows(model);

            return String.Format("<table id='lstPrint' style='width: 100%'><thead>{0}</thead><tbody>{1}</tbody></table>", headerRow, rows);
        }

        private static String WriteHeaderLine<T>(
            IQueryable<T> model)
        {
            // Columns follow the order in which reflection returns the properties; WriteRows reads
            // the same list, so header cells and data cells line up.
            var properties = typeof(T).GetProperties();
            var htmlHeader = String.Empty;
            
            foreach (var pi in properties)
            {
                htmlHeader += String.Format("<td>{0}</td>", pi.Name);
            }

            return String.Format("<tr>{0}</tr>", htmlHeader);
        }

        private static String WriteRows<T>(IQueryable<T> model)
        {
            var row = String.Empty;
            // Enumerating runs the query, and each element becomes one tr.
            foreach (var item in model)
            {
                var htmlRow = String.Empty;

                var properties = typeof(T).GetProperties();
                foreach (var pi in properties)
                {
                    // Each value is HTML-encoded from ToString(), and a null property value gives
                    // an empty cell; for example, "a<b" renders as "a&lt;b".
                    htmlRow += String.Format("<td>{0}</td>", (pi.GetValue(item, null) != null ? HttpUtility.HtmlEncode(pi.GetValue(item, null).ToString()) : ""));
                }

                row += string.Format("<tr>{0}</tr>", htmlRow);
            }

            return row;
        }
    }
}
