/*
 * Builds a simple PDF with iTextSharp: a title, a list of header lines and a five-column item
 * table, saved in the user's temp folder under a name made from the document's GUID. The file is
 * then opened through the shell. Both public builders only assemble header lines and hand them to
 * WriteDocument, which returns the path written.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Writes a marketplace invoice or sales order as a PDF into the temp folder and opens it with
    /// the program registered for PDF files.
    /// </summary>
    public static class SeriesMarketplacePDFHelper
    {
        /// <summary>
        /// The order of a seller: the lines of the order that belong to this seller.
        /// </summary>
        public static string BuildSalesOrder(MBSv6OnlineSalesOrder order, List<MBSv6OnlineCardEntry> items)
        {
            // Header lines print in the order added, each as its own paragraph below the title.
            List<string> head = new List<string>();
            head.Add("Order " + order.Invoice);
            head.Add("Date: " + order.OrderDate.ToShortDateString());
            head.Add("Vendor: " + order.Vendor);
            head.Add("Customer: " + order.Customer);
            return WriteDocument("Sales Order", "SalesOrder_" + order.GUID + ".pdf", head, items);
        }

        /// <summary>
        /// An invoice of the platform to the account holder.
        /// </summary>
        public static string BuildPlatformInvoice(MBSv6OnlineBill invoice, List<MBSv6OnlineCardEntry> items, MBSv6OnlineAccount account)
        {
            List<string> head = new List<string>();
            // Without an account the address block is left out, and the invoice starts with its
            // number.
            if (account != null)
            {
                head.Add(account.PrincipalName);
                head.Add(account.Name);
                head.Add(account.Street + " " + account.No);
                head.Add(account.Code + " " + account.City);
            }
            head.Add("Invoice No: " + invoice.InvoiceNo);
            head.Add("Date: " + invoice.InvoiceDate.ToShortDateString());
            head.Add(invoice.Process);
            // IsInvoicePaid becomes the words "paid" or "not paid" in the header.
            head.Add(invoice.IsInvoicePaid ? "paid" : "not paid");
            return WriteDocument("Invoice", "Invoice_" + invoice.GUID + ".pdf", head, items);
        }

        private static string WriteDocument(string title, string fileName, List<string> head, List<MBSv6OnlineCardEntry> items)
        {
            // The same GUID gives the same file name, so building the same order or invoice again
            // overwrites the earlier file, since FileMode.Create truncates it.
            string path = Path.Combine(Path.GetTempPath(), fileName);
            Font font = FontFactory.GetFont(FontFactory.HELVETICA, 10);
            Font bold = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 10);

            // A4 page with 40-point margins on all four sides.
            Document document = new Document(PageSize.A4, 40f, 40f, 40f, 40f);
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                // GetInstance binds the document to the stream; the document must be opened after
                // this and before anything is added to it.
                PdfWriter.GetInstance(document, stream);
                document.Open();
                document.Add(new Paragraph(title, FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 18)));
                foreach (string line in head)
                {
                    document.Add(new Paragraph(line, font));
                }
                // A blank paragraph leaves a gap between the header and the table.
                document.Add(new Paragraph(" ", font));

                // Relative column widths 1:6:1:2:2 across the full page width, so Article takes
                // half (6 of 12).
                PdfPTable table = new PdfPTable(new float[] { 1f, 6f, 1f, 2f, 2f });
                table.WidthPercentage = 100;
                foreach (string caption in new string[] { "Pos", "Article", "Count", "Price", "Sum" })
                {
                    table.AddCell(new Phrase(caption, bold));
                }
                // The total adds up each item's Sum rather than recomputing count times price; for
                // example, lines with Sum 10.00 and 5.50 print "Total: 15.50 EUR".
                decimal total = 0;
                foreach (MBSv6OnlineCardEntry item in items)
                {
                    table.AddCell(new Phrase(item.CardPosition.ToString(), font));
                    table.AddCell(new Phrase(item.CardArticle, font));
                    table.AddCell(new Phrase(item.ArticleCount.ToString(), font));
                    // The "0.00" format always shows two decimals, with the current culture's
                    // decimal separator.
                    table.AddCell(new Phrase(item.ArticlePrice.ToString("0.00"), font));
                    table.AddCell(new Phrase(item.Sum.ToString("0.00"), font));
                    total += item.Sum;
                }
                document.Add(table);
                document.Add(new Paragraph("Total: " + total.ToString("0.00") + " EUR", bold));
                // Close finishes the PDF and must come before the stream is disposed at the end of
                // the using block.
                document.Close();
            }
            // Process.Start on a file path opens it with the program associated with .pdf; the
            // file is complete by now because the stream has been closed.
            Process.Start(path);
            return path;
        }
    }
}
