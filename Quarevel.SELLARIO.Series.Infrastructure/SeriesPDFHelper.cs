/*
 * Builds an invoice-style PDF with iTextSharp, writes it to a fixed file name and then opens it.
 * Start sets up an A4 document, works out the usable height between the margins and passes it to
 * BuildFrame. BuildFrame assembles a borderless two-column table from the other builders in a
 * fixed order. Each builder returns a nested table or cell, and the three BuildTableCell overloads
 * wrap strings, paragraphs or nested tables in padded borderless cells. Fonts come from GetFont,
 * and the item rows and the total are fixed text rather than values read from the objects passed
 * in.
 */
using System;
using System.IO;
using System.Diagnostics;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public static class SeriesPDFHelper
    {
        /// <summary>
        /// bfTimes is the built-in Helvetica in CP1252, not embedded, which covers the umlauts used
        /// in the German texts; it is only read when Start assigns times.
        /// </summary>
        static BaseFont bfTimes = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
        static Font times;
        /// <summary>
        /// The relative name resolves against the process working directory, and FileMode.Create in
        /// Start overwrites any file already there on each run.
        /// </summary>
        static string filename = "pdf.pdf";

        public static void Start()
        {
            times = new Font(bfTimes, 10, Font.NORMAL, BaseColor.Black);
            // The four 20pt margins feed the height calculation below.
            Document document = new Document(PageSize.A4, 20f, 20f, 20f, 20f);
            PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));
            
            // The document must be opened before Add is called, and elements are written in the
            // order they are added.
            document.Open();
            Rectangle pagesize = document.PageSize;
            // The usable height is page height minus top and bottom margins; for A4 that is 842 -
            // 20 - 20 = 802pt, later divided into row heights such as 802 / 8 ≈ 100pt.
            float height = pagesize.Height;
            height -= document.BottomMargin;
            height -= document.TopMargin;

            
            Image jpg = Image.GetInstance("http://www.bluefishgroup.com/includes/images/header_print.png");
            // An absolutely positioned image is drawn at the bottom-left corner of the page
            // instead of taking space in the text flow, so it does not push the table down.
            jpg.SetAbsolutePosition(0, 0);
            jpg.ScaleAbsoluteHeight(75);
            jpg.ScaleAbsoluteWidth(pagesize.Width);     
            document.Add(jpg);
            PdfPTable tabFrame = BuildFrame(height);
            document.Add(tabFrame);

            // Close flushes and finishes the file, so it has to come before Process.Start hands
            // the file name on.
            document.Close();
            Process.Start(filename);
        }

        private static PdfPTable BuildFrame(float height)
        {
            // Cells fill this two-column table left to right, so the order of AddCell calls
            // decides the layout: a colspan-2 cell takes a whole row, and two single cells share
            // one.
            PdfPTable table = new PdfPTable(2);
            table.DefaultCell.Border = 0;
            table.DefaultCell.BorderColor = BaseColor.White;

            table.AddCell(BuildHeader());
            
            // These two cells form one row, with the recipient block on the left and the number
            // and date block on the right.
            table.AddCell(BuildTableCell(BuildEmpfaenger(new Empfaenger(), new Aussteller()), height));
            table.AddCell(BuildTableCell(BuildAussteller(new Invoice(), new Empfaenger()), height));
            
            PdfPCell cell1 = BuildTableCell(CreateParagraph("Rechnung", 1, GetFont(18, BaseColor.Black, true)), 60, 2);
            PdfPCell cell2 = BuildTableCell(CreateParagraph("Sehr geehrte Damen und Herren, \nfür Ihren Auftrag bedanke ich mich recht herzlich bei Ihnen und erlaube mir meine erbrachten Leistungen wie folgt in Rechnung zu stellen:", 1, GetFont(10, BaseColor.Black, false)), 40, 2);
            table.AddCell(cell1);
            table.AddCell(cell2);
            
            table.AddCell(BuildTableCell(BuildTabelle(6), height, 2));
            
            // The empty string cell stays blank and fills the left column, so the summary lands in
            // the right half.
            table.AddCell(BuildTableCell(String.Empty, height, 1));
            table.AddCell(BuildTableCell(BuildSummary(), height, 1));

            var bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
            
            var text = "Die gelieferte Ware bleibt bis zur vollständigen Bezahlung Eigentum des Lieferanten. Soweit nicht anders angegeben gilt der Zeitpunkt der Rechnungsausstellung als Zeitpunkt der Leistung. Umsatzsteuerfrei aufgrund der Kleinunternehmerregelung gemäß § 19 UStG. E-Preis = Einzelpreis, G-Preis = Gesamtpreis, EA = Stück (Mengenangabe)";
            var font = new Font(bf, 9, Font.NORMAL, BaseColor.DarkGray);
            PdfPCell cell3 = new PdfPCell(new Paragraph(text, font) { Alignment = Element.ALIGN_LEFT });
            cell3.Colspan = 2;
            cell3.Padding = 3.0f;
            cell3.Border = Rectangle.NO_BORDER;
            cell3.BorderColor = BaseColor.White;
            // The terms cell grows with its text but is at least 802 / 12 ≈ 67pt tall on A4.
            cell3.MinimumHeight = height/12;
            table.AddCell(cell3);
            
            table.AddCell(BuildTableCell(BuildFooter(), height, 2));

            return table;
        }

        private static PdfPCell BuildHeader()
        {
            var aussteller = new Aussteller();
            var phrase = new Phrase(aussteller.Company, GetFont(24, BaseColor.Black, true));
            PdfPCell cell = new PdfPCell(phrase);
            // A minimum height of 85 leaves room for the 75pt-high image drawn at the page edge.
            cell.MinimumHeight = 85;
            cell.Colspan = 2;
            cell.Padding = 3.0f;
            cell.Border = Rectangle.NO_BORDER;
            cell.BorderColor = BaseColor.White;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.Phrase = phrase;
            
            return cell;
        }

        private static PdfPTable BuildEmpfaenger(Empfaenger empfanger, Aussteller aussteller)
        {
            PdfPTable table = new PdfPTable(1);
            table.DefaultCell.Border = 0;
            table.DefaultCell.BorderColor = BaseColor.White;

            var senderAddress = aussteller.Company + ", Inhaber: " +  aussteller.Contact + ", " + aussteller.Address + ", " + aussteller.City;
            // The alignment value 1 equals Element.ALIGN_CENTER in iTextSharp; the same value is
            // passed to CreateParagraph throughout the file.
            var senderCell = new PdfPCell(CreateParagraph(senderAddress, 1, GetFont(7, BaseColor.DarkGray, false)));
            senderCell.PaddingBottom = 10;
            table.AddCell(senderCell);

            table.AddCell(CreateParagraph(empfanger.Company, 1, GetFont(10, BaseColor.DarkGray, false)));
            table.AddCell(CreateParagraph(empfanger.Contact, 1, GetFont(10, BaseColor.DarkGray, false)));
            table.AddCell(CreateParagraph(empfanger.Address, 1, GetFont(10, BaseColor.DarkGray, false)));
            table.AddCell(CreateParagraph(empfanger.ADDOn, 1, GetFont(10, BaseColor.DarkGray, false)));
            table.AddCell(CreateParagraph(empfanger.City, 1, GetFont(10, BaseColor.DarkGray, false)));
            // The empty cell with 30pt bottom padding acts as a spacer below the address lines.
            var cell = new PdfPCell();
            cell.PaddingBottom = 30;
            table.AddCell(cell);

            // Cells created explicitly, such as senderCell and the spacer, do not take the
            // DefaultCell border settings, so every cell's borders are cleared here. With one
            // column, each added cell completes a row, so all cells appear in Rows.
            foreach (PdfPRow row in table.Rows)
            {
                foreach (PdfPCell innercell in row.GetCells())
                {
                    innercell.Border = Rectangle.NO_BORDER;
                    innercell.BorderColor = BaseColor.White;
                }
            }

            return table;
        }

        private static PdfPTable BuildAussteller(Invoice invoice, Empfaenger empfanger)
        {
            PdfPTable table = new PdfPTable(1);
            table.DefaultCell.Border = 0;
            table.DefaultCell.BorderColor = BaseColor.White;

            var customerNoText = "Kunden-Nr. " + empfanger.AccountNo;
            var invoiceNoText = "Rechnung-Nr. " + invoice.InvoiceNo;
            // ToShortDateString formats with the current culture, so the date layout depends on
            // the machine running it.
            var invoiceDate = "Datum: " + invoice.InvoiceDate.ToShortDateString();
            
            table.AddCell(CreateParagraph(customerNoText, 1, GetFont(10, BaseColor.Black, false)));
            table.AddCell(CreateParagraph(invoiceNoText, 1, GetFont(10, BaseColor.Black, false)));
            table.AddCell(CreateParagraph(invoiceDate, 1, GetFont(10, BaseColor.Black, false)));

            foreach (PdfPRow row in table.Rows)
            {
                foreach (PdfPCell innercell in row.GetCells())
                {
                    innercell.Border = Rectangle.NO_BORDER;
                    innercell.BorderColor = BaseColor.White;
                    // The 60pt left padding is set after the cells are added, and it pushes this
                    // block away from the recipient column.
                    innercell.PaddingLeft = 60;
                }
            }

            return table;
        }

        private static PdfPTable BuildTabelle(int rows)
        {
            // Five equal-width columns; each group of five AddCell calls fills exactly one row, so
            // rows = 6 gives a header row plus six item rows, 35 cells in all.
            PdfPTable table = new PdfPTable(5);
            table.AddCell(BuildTableCell(CreateParagraph("Pos.", 1, GetFont(11, BaseColor.Black, true)), 15));
            table.AddCell(BuildTableCell(CreateParagraph("Menge", 1, GetFont(11, BaseColor.Black, true)), 15));
            table.AddCell(BuildTableCell(CreateParagraph("Beschreibung", 1, GetFont(11, BaseColor.Black, true)), 15));
            table.AddCell(BuildTableCell(CreateParagraph("E-Preis (EUR)", 1, GetFont(11, BaseColor.Black, true)), 15));
            table.AddCell(BuildTableCell(CreateParagraph("G-Preis (EUR)", 1, GetFont(11, BaseColor.Black, true)), 15));

            // Every generated row repeats the same sample values; the loop index only counts rows.
            for (int i = 1; i <= rows; i++)
            {
                table.AddCell(BuildTableCell(CreateParagraph("1", 1, GetFont(11, BaseColor.Black, false)), 15));
                table.AddCell(BuildTableCell(CreateParagraph("2", 1, GetFont(11, BaseColor.Black, false)), 15));
                table.AddCell(BuildTableCell(CreateParagraph("Produkt", 1, GetFont(11, BaseColor.Black, false)), 15));
                table.AddCell(BuildTableCell(CreateParagraph("100,00", 1, GetFont(11, BaseColor.Black, false)), 15));
                table.AddCell(BuildTableCell(CreateParagraph("200,00", 1, GetFont(11, BaseColor.Black, false)), 15));

            }
            return table;
        }

        private static PdfPTable BuildSummary()
        {
            PdfPTable table = new PdfPTable(2);
            table.DefaultCell.Border = 0;
            table.DefaultCell.BorderColor = BaseColor.White;
            // Adding plain strings uses DefaultCell, whose border is already 0; the loop below
            // also clears the cells in Rows.
            table.AddCell("Gesamtbetrag");
            table.AddCell("25,00 EUR");

            foreach (PdfPRow row in table.Rows)
            {
                foreach (PdfPCell innercell in row.GetCells())
                {
                    innercell.Border = Rectangle.NO_BORDER;
                    innercell.BorderColor = BaseColor.White;
                }
            }

            return table;
        }

        private static PdfPTable BuildFooter()
        {
            PdfPTable table = new PdfPTable(1);
            table.DefaultCell.Border = 0;
            table.DefaultCell.BorderColor = BaseColor.White;

            var companyInfo = new Paragraph("Series, Inhaber: Max Beispiel, Musterweg 1, 12345 Musterstadt, Tel. 000 / 0000000, E-Mail: info@firma.example", GetFont(8, BaseColor.DarkGray, false));
            companyInfo.Alignment = Element.ALIGN_LEFT;
            table.AddCell(companyInfo);

            var bankInfo = new Paragraph("Bankverbindung: Deutsche Bank, Konto Nr.: 56487362, BLZ: 983409, USt ID: 980345, Steuer Nr. 098345", GetFont(8, BaseColor.DarkGray, false));
            bankInfo.Alignment = Element.ALIGN_LEFT;
            table.AddCell(bankInfo);

            foreach (PdfPRow row in table.Rows)
            {
                foreach (PdfPCell innercell in row.GetCells())
                {
                    innercell.Border = Rectangle.NO_BORDER;
                    innercell.BorderColor = BaseColor.White;
                }
            }

            return table;
        }

        private static Font GetFont(int size, BaseColor color, bool isBold)
        {
            // A new BaseFont is created on each call; only the size, colour and bold flag vary
            // between the returned fonts.
            var bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
            Font f;
            if (isBold)
            {
                f = new Font(bf, size, Font.BOLD, color);
                return f;
            }
            f = new Font(bf, size, Font.NORMAL, color);
            return f;
        }

        private static Paragraph CreateParagraph(string head, int alignment, Font font)
        {
            // The alignment is an iTextSharp Element alignment constant, set on the paragraph
            // itself.
            Paragraph headline = new Paragraph(head, font)
            {
                Alignment = alignment,
            };
            return headline;
        }

        // Parameterüberladung 

        private static PdfPCell BuildTableCell(string content, float height, int span = 1)
        {
            // The phrase is built even for empty content but is attached only when content is
            // non-empty, so an empty string yields a blank spacer cell.
            var phrase = new Phrase(CreateParagraph(content, Element.ALIGN_CENTER, GetFont(10, BaseColor.Black, false)));
            PdfPCell cell = new PdfPCell();
            cell.Padding = 3.0f;
            cell.Border = Rectangle.NO_BORDER;
            cell.BorderColor = BaseColor.White;
            // This overload sets FixedHeight, so the cell stays at height / 8 whatever its
            // content, unlike the other two overloads, which only set a minimum.
            cell.FixedHeight = height / 8;
            cell.Colspan = span;
            if (!string.IsNullOrEmpty(content))
            {
                cell.Phrase = phrase;
            }
            return cell;
        }

        private static PdfPCell BuildTableCell(Paragraph paragraph, float minHeight, int span = 1)
        {
            PdfPCell cell = new PdfPCell(paragraph);
            cell.Padding = 3.0f;
            cell.Border = Rectangle.NO_BORDER;
            cell.BorderColor = BaseColor.White;
            cell.Colspan = span;
            // Unlike the table overload, minHeight is used as given, so callers pass absolute
            // values such as 15, 40 or 60.
            cell.MinimumHeight = minHeight;

            return cell;
        }

        private static PdfPCell BuildTableCell(PdfPTable content, float height, int span = 1)
        {
            PdfPCell cell = new PdfPCell(content);
            cell.Padding = 3.0f;
            // The nested table may make the cell taller; height / 8 is only the lower bound.
            cell.MinimumHeight = height / 8;
            cell.Colspan = span;
            cell.Border = Rectangle.NO_BORDER;
            cell.BorderColor = BaseColor.White;

            return cell;
        }
    }
}
