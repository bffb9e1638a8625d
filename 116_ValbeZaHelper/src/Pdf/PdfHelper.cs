/*
 * Builds a simple PDF with MigraDoc and PDFsharp. CreatedDoc must run first: it creates the
 * document, sets up its Normal style and adds one section sized in points. After that, each
 * AddTableRow call appends a bordered one-row table to that section, and Save renders the whole
 * document into a stream. ConvertTxtToPDf chains these steps for plain text, turning every line
 * into its own one-cell row on a Letter-sized page. The fields hold the document, section and
 * requested page size between calls, so one instance builds one document. Two private helpers
 * match a page size against PDFsharp's standard sizes, either to set a page format or to produce a
 * readable size name.
 */
#region Using directives

using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Diagnostics;

using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;

using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

#endregion

namespace ValbeZa.Helper.Pdf
{
    /// <summary>
    /// PDF europäischen Paper Größe ist: DIN A4 (597 x 842)
    /// PDF amerikanischen Paper Größe ist: Letter A (612 x 792)
    /// </summary>
    public class PdfHelper
    {
        #region Variables

        private int _RowsCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        private int _TableCellsCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// _Document and _Section are only assigned in CreatedDoc, and AddTableRow and Save use
        /// them without a null check, so CreatedDoc has to run first.
        /// </summary>
        private Document _Document;
        private Font _BaseFont;
        /// <summary>
        /// Replaced by a new paragraph for every cell AddTableRow fills, so afterwards it holds
        /// only the last cell's paragraph.
        /// </summary>
        private Paragraph _Paragraph;
        private Section _Section;

        /// <summary>
        /// The page size exactly as passed to CreatedDoc, kept so TryGetDimensions can compare it
        /// with standard sizes in whole points.
        /// </summary>
        private int _PageWidth;
        private int _PageHeight;

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreatedDoc(int wight, int height, int margin = 10, string title = "")
        {
            // Create PDF Document
            _Document = new Document();
            _Document.Info.Title = title;

            // Define styles
            _BaseFont = _Document.Styles["Normal"].Font;
            // Changing the Normal style's font affects every paragraph using that style, including
            // the cell paragraphs AddTableRow creates.
            _BaseFont.Name = "Tahoma";
            _BaseFont.Size = 10;
            _BaseFont.Bold = false;

            // Create Section
            _Section = _Document.AddSection();

            _PageWidth = wight;
            _PageHeight = height;
            // The int values convert to MigraDoc units in points, so 612 by 792 gives an 8.5 by 11
            // inch page.
            _Section.PageSetup.PageWidth = wight;
            _Section.PageSetup.PageHeight = height;
            
            // A page narrower than 598 points gets the difference split evenly into its side
            // margins. For width 500 and margin 10 the gap is 98, so each side margin is 10 + 49 =
            // 59. Widths of 598 or more give a gap of 0. Integer division drops an odd point, so
            // width 597 gives a gap of 1 and adds nothing.
            int gap = 598 - wight > 0 ? 598 - wight : 0;

            _Section.PageSetup.TopMargin = margin;
            _Section.PageSetup.BottomMargin = margin;
            _Section.PageSetup.LeftMargin = margin + (gap / 2);
            _Section.PageSetup.RightMargin = margin + (gap / 2);
        }

        /// <summary>
        /// Adds a new table with a single row rather than extending an earlier table, so successive
        /// calls stack separate bordered tables. One column is created per cell. When cellsWidth is
        /// given it must have at least cells.Length entries or indexing throws, and its values are
        /// widths in points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTableRow(string[] cells, int[] cellsWidth = null)
        {
            // Create Table
            var table = _Section.AddTable();
            table.Borders.Visible = true;

            // Add Columns
           
            for (int i = 0; i < cells.Length; i++)
            {
                var column = table.AddColumn();

                // Two points of padding on each side of the text in every column.
                column.Format.LeftIndent = 2;
                column.Format.RightIndent = 2;

                if (cellsWidth != null)
                {
                    column.Width = cellsWidth[i];
                }
            }
            // Set on the table's row collection: an 18-point row height with text centered
            // vertically.
            table.Rows.Height = 18;
            table.Rows.VerticalAlignment = VerticalAlignment.Center;

            var row = table.AddRow();

            // Add cells
            for (int i = 0; i < cells.Length; i++)
            {
                // The row's cells exist once the columns do, so row.Cells[i] lines up with the
                // i-th column added above.
                var cell = row.Cells[i];

                _Paragraph = new Paragraph();
                _Paragraph.Format.Alignment = ParagraphAlignment.Left;
                _Paragraph.Style = "Normal";
                _Paragraph.AddFormattedText(cells[i]);

                cell.Elements.Add(_Paragraph);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Save(Stream fileStream)
        {
            // The true argument asks MigraDoc to render text with Unicode encoding; rendering lays
            // out the whole document, so every table added so far is included.
            var renderer = new PdfDocumentRenderer(true) { Document = _Document };

            // Layout and render document to PDF
            renderer.RenderDocument();

            renderer.PdfDocument.Save(fileStream);

            // Always returns true; failures while rendering or writing surface as exceptions
            // instead.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConvertTxtToPDf(Stream textStream, Stream outPutPdfStream)
        {
            // A fresh helper is used per conversion, so no state is shared with other instances;
            // 612 by 792 points is US Letter, with the default 10-point margin.
            var az = new Helper.Pdf.PdfHelper();
            az.CreatedDoc(612, 792);

            var sr = new StreamReader(textStream);

            while (true)
            {
                // ReadLine strips the line terminator and returns null only at the end of the
                // stream, so empty lines still become empty rows.
                string buffer = sr.ReadLine();
                if (buffer == null)
                    break;
                
                az.AddTableRow(new[] { buffer });
            }
           
            az.Save(outPutPdfStream);
        }
        
        #region PdfSharp
        /// <summary>
        /// Sets the page format that matches the page dimensions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TryGetDimensions()
        {
            // Get a fresh copy of the sizes table.
            XPageSizeConverter pageSizeConverter = new XPageSizeConverter();
            // Uses the converter's standard size names when it supports them, otherwise the
            // invariant list; each name must parse as a PageSize value or Enum.Parse throws.
            string[] predefinedSizes = pageSizeConverter.GetStandardValuesSupported() ? pageSizeConverter.GetStandardValues() : InvariantPageSizeConverter.StandardValues;
            for (int idx = 0; idx < predefinedSizes.Length; idx++)
            {
                PageSize pageSize = (PageSize)Enum.Parse(typeof(PageSize), predefinedSizes[idx]);
                XSize size = PageSizeConverter.ToSize(pageSize);

                // Sizes are truncated to whole points before the comparison, so a standard size
                // with fractional points matches its rounded-down integer dimensions.
                if (_PageWidth == (int) size.Width && _PageHeight == (int) size.Height)
                {
                    // The PDFsharp size name is reused as a MigraDoc PageFormat name. When no
                    // format has that name the page format stays unchanged, and the loop ends at
                    // the first matching size either way.
                    if (Enum.TryParse(pageSize.ToString(), out PageFormat pageFormat))
                        _Section.PageSetup.PageFormat = pageFormat;
                    break;
                }
            }
        }

        /// <summary>
        /// Gets the name of the page dimension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetPageDimensionName(string format, PdfPage page, MigraDoc.DocumentObjectModel.Unit unit)
        {
            // Only checks, in debug builds, that format is empty or starts with c.
            Debug.Assert(format.Length == 0 || char.ToLower(format[0]) == 'c', $"Unexpected format '{format}'.");

            // Get a fresh copy of the sizes table.
            XPageSizeConverter pageSizeConverter = new XPageSizeConverter();
            string[] predefinedSizes = pageSizeConverter.GetStandardValuesSupported() ? pageSizeConverter.GetStandardValues() : InvariantPageSizeConverter.StandardValues;
            for (int idx = 0; idx < predefinedSizes.Length; idx++)
            {
                PageSize pageSize = (PageSize)Enum.Parse(typeof(PageSize), predefinedSizes[idx]);
                XSize size = PageSizeConverter.ToSize(pageSize);
                // Unlike TryGetDimensions, the page's width and height must equal the standard
                // size exactly, with no truncation.
                if (page.Width == size.Width && page.Height == size.Height)
                {
                    // A Letter page of 612 by 792 points, shown in inches, gives 612/72 = 8.50 and
                    // 792/72 = 11.00 and is formatted as Letter (8.50in x 11.00in). Centimeters
                    // use one decimal, and any other unit gives whole millimeters.
                    switch (unit.Type)
                    {
                        case UnitType.Centimeter:
                            {
                                double width = MigraDoc.DocumentObjectModel.Unit.FromPoint(page.Width.Point).Centimeter;
                                double height = MigraDoc.DocumentObjectModel.Unit.FromPoint(page.Height.Point).Centimeter;
                                return String.Format("{0} ({1:0.0}cm x {2:0.0}cm)", new object[] { pageSize, width, height });
                            }

                        case UnitType.Inch:
                            {
                                double width = MigraDoc.DocumentObjectModel.Unit.FromPoint(page.Width.Point).Inch;
                                double height = MigraDoc.DocumentObjectModel.Unit.FromPoint(page.Height.Point).Inch;
                                return String.Format("{0} ({1:0.00}in x {2:0.00}in)", new object[] { pageSize, width, height });
                            }

                        default:
                            {
                                double width = page.Width.Millimeter;
                                double height = page.Height.Millimeter;
                                return String.Format("{0} ({1:0}mm x {2:0}mm)", new object[] { pageSize, width, height });
                            }
                    }
                }
            }
            // Reached only when no standard size matches: the text gives the page orientation and
            // its width by height in the chosen unit, with no size name.
            switch (unit.Type)
            {
                case UnitType.Centimeter:
                    return page.Orientation == PdfSharp.PageOrientation.Portrait  ? String.Format("Protrait {0:0.0}x{1:0.0}", ((XUnit) page.Width).Centimeter, ((XUnit) page.Height).Centimeter) : String.Format("Landscape {0:0.0}x{1:0.0}", ((XUnit) page.Width).Centimeter, ((XUnit) page.Height).Centimeter);
                case UnitType.Inch:
                    return page.Orientation == PdfSharp.PageOrientation.Portrait ? String.Format("Protrait {0:0.00}x{1:0.00}", ((XUnit) page.Width).Inch, ((XUnit) page.Height).Inch) : String.Format("Landscape {0:0.00}x{1:0.00}", ((XUnit) page.Width).Inch, ((XUnit) page.Height).Inch);
                default:
                    return page.Orientation == PdfSharp.PageOrientation.Portrait ?  String.Format("Protrait {0:0}x{1:0}", ((XUnit) page.Width).Millimeter, ((XUnit) page.Height).Millimeter) : String.Format("Landscape {0:0}x{1:0}", ((XUnit) page.Width).Millimeter, ((XUnit) page.Height).Millimeter);
            }
        }
        #endregion

        

        #endregion
    }
}
