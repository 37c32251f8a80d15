using System;
using System.Data;
using System.Text;
using System.Web;

namespace CeaseFireLibrary
{
    public static class ExportToExcel
    {
        /// <summary>
        /// Sends the table as the Excel download fileName.xls: an HTML table with the header text
        /// above it when there is one. The response is ended without Response.End, whose abort the
        /// pages' catch blocks would swallow under Mono, appending the page to the download.
        /// </summary>
        public static void ConvertDtToExcel(DataTable table, string fileName, string header)
        {
            StringBuilder html = new StringBuilder();
            if (!string.IsNullOrEmpty(header))
            {
                html.Append("<h3>").Append(HttpUtility.HtmlEncode(header)).Append("</h3>");
            }
            html.Append("<table border=\"1\"><tr>");
            foreach (DataColumn column in table.Columns)
            {
                html.Append("<th>").Append(HttpUtility.HtmlEncode(column.ColumnName)).Append("</th>");
            }
            html.Append("</tr>");
            foreach (DataRow row in table.Rows)
            {
                html.Append("<tr>");
                foreach (object value in row.ItemArray)
                {
                    html.Append("<td>").Append(HttpUtility.HtmlEncode(Convert.ToString(value))).Append("</td>");
                }
                html.Append("</tr>");
            }
            html.Append("</table>");

            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            response.AddHeader("Content-Disposition", "attachment; filename=" + fileName + ".xls");
            response.Write(html.ToString());
            response.Flush();
            response.SuppressContent = true;
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }
    }
}
