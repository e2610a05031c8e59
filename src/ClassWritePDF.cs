/*
 * Builds a paged PDF payment report from a DataSet whose tables are batches of payment rows.
 * doGeneratePDF walks the tables in order and loads each row into static fields through
 * Set_DataRow_PDF. It turns those fields into a nine-column table per batch, with optional WHT
 * lines and batch totals, and ends with a grand-total page. ITextEvents is attached to the writer
 * and draws on every page a logo when one loads, a company header, and a footer with the hash,
 * file reference and page number. It adds column headings while the page number is below an
 * estimated page count. The page events read the same static fields, so headers show the row
 * loaded last.
 */
using System;
using System.Data;
using System.Web;
using System.Security.Cryptography;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Globalization;
using Microsoft.VisualBasic;

namespace EldaNex
{
    /// <summary>
    /// Everything here is static. The page estimate, the hash text, the file reference and every
    /// field of the current row live in one set of fields shared by doGeneratePDF, Set_DataRow_PDF
    /// and ITextEvents. Only one report can therefore be built at a time in a process, because a
    /// second concurrent call would overwrite the values the first one is printing.
    /// </summary>
    public static class ClassWritePDF
    {
        #region VAR
        /// <summary>
        /// A fixed en-US culture makes the value date in the header always use English month
        /// abbreviations in the dd/MMM/yyyy pattern, whatever the machine's culture is.
        /// </summary>
        static CultureInfo culture = new CultureInfo("en-US");
        /// <summary>
        /// Estimated total page count, computed in doGeneratePDF before any row is laid out.
        /// OnEndPage prints column headings and the second header rule only on pages whose number
        /// is below it.
        /// </summary>
        static int pdfPageCount;
        /// <summary>
        /// These two are set at the top of doGeneratePDF, before the writer and its page events
        /// exist. Every footer, including the first page's, therefore prints the hash and file
        /// reference of the current report.
        /// </summary>
        static string strSHA1 = "";
        static string strFileCustRef = "";
        /// <summary>
        /// Page event handler given to the PdfWriter in doGeneratePDF. iTextSharp calls
        /// OnOpenDocument before the first page and OnStartPage when each page begins. It calls
        /// OnEndPage when each page is finished, whether the break comes from doc.NewPage or from a
        /// table overflowing. The header and footer are therefore drawn after the page's body, onto
        /// the writer's direct content.
        /// </summary>
        public class ITextEvents : PdfPageEventHelper
        {
            public string Header
            {
                get { return _header; }
                set { _header = value; }
            }
            // --  The document will store the page template object in cb
            PdfContentByte cb;
            // --  We will use a template for the header; see further
            PdfTemplate headerTemplate, footerTemplate;
            // --  This is the BaseFont we're going to use for anything related to the footer
            BaseFont bf;
            // -- Base Header
            string _header;
            /// <summary>
            ///  -- The first time printed
            /// </summary>
            DateTime PrintTime = DateTime.Now;
            // --  event
            public override void OnOpenDocument(PdfWriter writer, Document document)
            {
                try
                {
                    PrintTime = DateTime.Now;
                    // Fonts are read from the system Fonts folder. OnEndPage and doGeneratePDF
                    // load the same file name, so all three places need that file to exist there.
                    string strDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts);
                    string strPath = System.IO.Path.Combine(strDir, "micross.ttf");
                    // The font is loaded with CP1252 encoding and embedding off, so the font
                    // program is not written into the PDF. It is loaded first, so a missing or
                    // unreadable file reaches the catch blocks before cb and the two templates are
                    // assigned. OnEndPage draws everything through cb.
                    bf = BaseFont.CreateFont(strPath, BaseFont.CP1252, false);
                    Font FontHeader = new Font(bf, 8, Font.NORMAL);
                    // -- step 1  : We grab the ContentByte object which is still part of the code (< writer)
                    cb = writer.DirectContent;
                    // --  step 2: We create a template where we can put text
                    headerTemplate = cb.CreateTemplate(100, 100);
                    // cb is the writer's direct content, which lies above the page body. The
                    // templates are reserved at 100 by 100 and 50 by 50 points and are placed on
                    // every page in OnEndPage.
                    footerTemplate = cb.CreateTemplate(50, 50);
                }
                catch (DocumentException de)
                {
                    string strErr = de.Message;
                }
                catch (System.IO.IOException ioe)
                {
                    string strErr = ioe.Message;
                }
            }
            // --  event
            public override void OnStartPage(PdfWriter writer, Document document)
            {
                // Runs at the start of every page, including pages opened by a table that
                // overflows, so the logo is repeated on each page.
                base.OnStartPage(writer, document);
                iTextSharp.text.Image jpg = null;
                try
                {
                    // The logo is taken from frmMain.rawData first. If that fails, LORVIRA.jpg in
                    // the working directory is used. If both fail, the page simply has no logo.
                    jpg = iTextSharp.text.Image.GetInstance(frmMain.rawData);
                }
                catch
                {
                    try
                    {
                        jpg = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(".\\LORVIRA.jpg"));
                    }
                    catch { jpg = null; }
                }
                // When neither source gives a readable image, the page is still produced, only
                // without the logo.
                if (jpg != null)
                {
                    // ScaleToFit keeps the aspect ratio, so a 200 by 100 image becomes 50 by 25
                    // points.
                    jpg.ScaleToFit(50, 50);
                    // Border is a bit mask of iTextSharp Rectangle sides: top 1, bottom 2, left 4
                    // and right 8. A value of 15 sets all four and draws a box around the image.
                    jpg.Border = 15;
                    jpg.BorderColor = iTextSharp.text.BaseColor.Black;
                    // The absolute position is the image's lower-left corner. On A4 (595 by 842
                    // points) that is x = 525 and y = 794, which puts the logo in the top-right
                    // corner above the body, since the body begins below the 65-point top margin.
                    jpg.SetAbsolutePosition(document.PageSize.Width - 70, document.PageSize.Height - 48);
                    // Because an absolute position is set, document.Add draws the image at that
                    // spot rather than in the text flow, so it does not push the page's first
                    // table row down.
                    document.Add(jpg);         // add pic to pdf page by page
                }
            }
            // --  event
            public override void OnEndPage(PdfWriter writer, Document document)
            {
                // Called once per finished page, after its content has been placed, so everything
                // below is drawn over the margins of the page that is closing.
                base.OnEndPage(writer, document);
                Font FontHeader = new Font(Font.HELVETICA, 12, Font.NORMAL, iTextSharp.text.BaseColor.Black);
                Font FontHeaderBlod = new Font(Font.HELVETICA, 12, Font.BOLD, iTextSharp.text.BaseColor.Black);
                Phrase cdate = new Phrase(ClassWritePDF.strCOMcode, FontHeader);
                string strDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts);
                string strPath = System.IO.Path.Combine(strDir, "micross.ttf");
                // The font is loaded again on each page with Identity-H encoding, replacing the
                // CP1252 copy from OnOpenDocument. With this encoding, ShowText can output any
                // character the font file has glyphs for, not just Windows-1252 ones.
                bf = BaseFont.CreateFont(strPath, BaseFont.IDENTITY_H, false);
                // 7-point font built on the Identity-H copy and used for the heading cells. The
                // header and footer text set their size directly on cb instead.
                Font FontFoot = new Font(bf, 7, Font.NORMAL);
                // Nine-column headings table. It gets its cells only when the page number is below
                // pdfPageCount; otherwise it is written with no rows.
                PdfPTable tHeader = new PdfPTable(9);
                // Example: with two batches of 100 and 10 rows, pdfPageCount is 4. Pages 1 to 3
                // then get headings, and page 4 does not.
                if (writer.PageNumber < pdfPageCount)
                {
                    Paragraph P_No = new Paragraph("No.", FontFoot);
                    Paragraph P_Code = new Paragraph("Code", FontFoot);
                    Paragraph P_Bene = new Paragraph("Beneficiary", FontFoot);
                    Paragraph P_Beneinst = new Paragraph("Payment Instruction", FontFoot);
                    Paragraph P_mode = new Paragraph("Mode", FontFoot);
                    Paragraph P_PV = new Paragraph("PV No.", FontFoot);
                    Paragraph P_Service = new Paragraph("Service", FontFoot);
                    Paragraph P_Charge = new Paragraph("Charge", FontFoot);
                    Paragraph P_Amount = new Paragraph("Amount", FontFoot);
                    PdfPCell P1 = new PdfPCell(P_No);
                    PdfPCell P2 = new PdfPCell(P_Code);
                    PdfPCell P3 = new PdfPCell(P_Bene);
                    PdfPCell P4 = new PdfPCell(P_Beneinst);
                    PdfPCell P5 = new PdfPCell(P_mode);
                    PdfPCell P6 = new PdfPCell(P_PV);
                    PdfPCell P7 = new PdfPCell(P_Service);
                    PdfPCell P8 = new PdfPCell(P_Charge);
                    PdfPCell P9 = new PdfPCell(P_Amount);
                    // Headings are left-aligned in the first column and centred in the rest, and
                    // vertically centred in the row. Border 0 removes the cell lines, so only the
                    // rules drawn below frame the headings.
                    P1.HorizontalAlignment = Element.ALIGN_LEFT;
                    P2.HorizontalAlignment = Element.ALIGN_CENTER;
                    P3.HorizontalAlignment = Element.ALIGN_CENTER;
                    P4.HorizontalAlignment = Element.ALIGN_CENTER;
                    P5.HorizontalAlignment = Element.ALIGN_CENTER;
                    P6.HorizontalAlignment = Element.ALIGN_CENTER;
                    P7.HorizontalAlignment = Element.ALIGN_CENTER;
                    P8.HorizontalAlignment = Element.ALIGN_CENTER;
                    P9.HorizontalAlignment = Element.ALIGN_CENTER;
                    P1.VerticalAlignment = Element.ALIGN_MIDDLE;
                    P2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    P3.VerticalAlignment = Element.ALIGN_MIDDLE;
                    P4.VerticalAlignment = Element.ALIGN_MIDDLE;
                    P5.VerticalAlignment = Element.ALIGN_MIDDLE;
                    P6.VerticalAlignment = Element.ALIGN_MIDDLE;
                    P7.VerticalAlignment = Element.ALIGN_MIDDLE;
                    P8.VerticalAlignment = Element.ALIGN_MIDDLE;
                    P9.VerticalAlignment = Element.ALIGN_MIDDLE;
                    P1.Border = 0;
                    P2.Border = 0;
                    P3.Border = 0;
                    P4.Border = 0;
                    P5.Border = 0;
                    P6.Border = 0;
                    P7.Border = 0;
                    P8.Border = 0;
                    P9.Border = 0;
                    // Cells are added in column order, and nine cells fill exactly one row of the
                    // nine-column table.
                    tHeader.AddCell(P1);
                    tHeader.AddCell(P2);
                    tHeader.AddCell(P3);
                    tHeader.AddCell(P4);
                    tHeader.AddCell(P5);
                    tHeader.AddCell(P6);
                    tHeader.AddCell(P7);
                    tHeader.AddCell(P8);
                    tHeader.AddCell(P9);
                }
                // Page label; for example, page 1234 prints as "Page 1,234".
                string text = "Page " + writer.PageNumber.ToString("#,##0");
                // -- Write Header
                cb.BeginText();
                // Each text block needs its own BeginText/EndText pair, and the font must be set
                // inside it before ShowText.
                cb.SetFontAndSize(bf, 10);
                // GetRight(550) is the page's right edge minus 550, which is x = 45 on A4.
                // GetTop(15), GetTop(30) and GetTop(45) place the three header lines at y = 827,
                // 812 and 797.
                cb.SetTextMatrix(document.PageSize.GetRight(550), document.PageSize.GetTop(15));
                // The company code, account and value date come from the static fields of the row
                // Set_DataRow_PDF loaded last. Pages are finished during doc.Add of a whole batch
                // table, after all its rows have been loaded. Every page of a batch therefore
                // shows that batch's last row, and the grand-total page shows the last row of the
                // last batch.
                cb.ShowText("Corp. ID : " + ClassWritePDF.strCOMcode);
                cb.EndText();
                cb.BeginText();
                cb.SetFontAndSize(bf, 10);
                cb.SetTextMatrix(document.PageSize.GetRight(550), document.PageSize.GetTop(30));
                cb.ShowText("Corp. Acc. : " + ClassWritePDF.strCOMAccountNo + "   " + ClassWritePDF.strCOMAccountName);
                cb.EndText();
                cb.BeginText();
                cb.SetFontAndSize(bf, 10);
                cb.SetTextMatrix(document.PageSize.GetRight(550), document.PageSize.GetTop(45));
                // When the row's ValueDate is null, the field stays DateTime.MinValue and prints
                // as that minimum value in this pattern.
                cb.ShowText("Value Date : " + ClassWritePDF.dteValueDate.ToString("dd/MMM/yyyy", ClassWritePDF.culture));
                cb.EndText();
                // len is the width of the page label at 10 points. It is used as the offset, added
                // to x = 45, at which headerTemplate is placed on the value-date line's height.
                float len = bf.GetWidthPoint(text, 10);
                cb.AddTemplate(headerTemplate, document.PageSize.GetRight(550) + len, document.PageSize.GetTop(45));
                cb.BeginText();
                cb.SetFontAndSize(bf, 7);
                // Footer lines start at x = 35 (GetRight(560) on A4) and sit 20 and 10 points
                // above the bottom edge, below the bottom rule at y = 30.
                cb.SetTextMatrix(document.PageSize.GetRight(560), document.PageSize.GetBottom(20));
                cb.ShowText("Hash SHA1 = " + ClassWritePDF.strSHA1);
                cb.EndText();
                cb.BeginText();
                cb.SetFontAndSize(bf, 7);
                cb.SetTextMatrix(document.PageSize.GetRight(560), document.PageSize.GetBottom(10));
                cb.ShowText("File Reference = " + ClassWritePDF.strFileCustRef);
                cb.EndText();
                // -- Write Footer
                cb.BeginText();
                cb.SetFontAndSize(bf, 7);
                // The page label starts 70 points from the right edge, at x = 525 on A4, on the
                // same baseline as the hash line.
                cb.SetTextMatrix(document.PageSize.GetRight(70), document.PageSize.GetBottom(20));
                cb.ShowText(text);
                cb.EndText();
                float len2 = bf.GetWidthPoint(text, 12);
                // footerTemplate is placed to the right of the page label, offset by the label's
                // width measured at 12 points.
                cb.AddTemplate(footerTemplate, document.PageSize.GetRight(70) + len2, document.PageSize.GetBottom(20));

                // -- Write Header
                tHeader.TotalWidth = document.PageSize.Width - 50;
                // TotalWidth must be set for WriteSelectedRows to lay out an absolute table; 595 -
                // 50 gives 545 points. WidthPercentage matters only when a table is added through
                // document.Add, which this one is not.
                tHeader.WidthPercentage = 100;
                tHeader.HorizontalAlignment = Element.ALIGN_CENTER;
                // Relative column weights summing to 54. With 545 points, the Beneficiary and
                // Payment Instruction columns each get 13/54 of it, about 131 points.
                float[] widths = new float[] { 3f, 4f, 13f, 13f, 3f, 6f, 3f, 3f, 6f };
                tHeader.SetWidths(widths);
                // Rows 0 to the end (-1) are drawn with their top at y = Height - 50 = 792,
                // starting 30 points from the left edge. This puts them straight onto the direct
                // content, outside the margins, spanning x = 30 to 575.
                tHeader.WriteSelectedRows(0, -1, 30, document.PageSize.Height - 50, writer.DirectContent);
                //Paint Line
                cb.MoveTo(30, document.PageSize.Height - 50);
                // The rule runs from x = 30 to Width - 20 = 575, matching the headings table's
                // span. A path appears only once Stroke is called, so each MoveTo/LineTo pair is
                // stroked on its own.
                cb.LineTo(document.PageSize.Width - 20, document.PageSize.Height - 50);
                cb.Stroke();
                // The second rule at y = 779 underlines the headings row, so it is drawn only on
                // pages that get headings. The body starts at 842 - 65 = 777, just below it.
                if (writer.PageNumber < pdfPageCount)
                {
                    //Paint Line
                    cb.MoveTo(30, document.PageSize.Height - 63);
                    cb.LineTo(document.PageSize.Width - 20, document.PageSize.Height - 63);
                    cb.Stroke();
                }
                //Paint Line
                cb.MoveTo(30, document.PageSize.GetBottom(30));
                // Bottom rule at y = 30, the same as the document's bottom margin, so body content
                // ends above it and the footer text lies below it.
                cb.LineTo(document.PageSize.Width - 20, document.PageSize.GetBottom(30));
                cb.Stroke();
            }
            // --  event
            public override void OnCloseDocument(PdfWriter writer, Document document)
            {
                base.OnCloseDocument(writer, document);
            }
        }
        /// <summary>
        /// Values of the row currently being printed. Set_DataRow_PDF resets and refills them for
        /// each row. doGeneratePDF reads them to build that row's cells, and ITextEvents reads the
        /// company fields and value date when a page ends.
        /// </summary>
        static long intTxnNo = 0;
        static long intBatchNo = 0;
        static string strProductCode = "";
        static string strCOMcode = "";
        static string strCOMAccountNo = "";
        static string strCOMAccountName = "";
        static DateTime dteValueDate = DateTime.MinValue;
        static string strPNcode = "";
        static string strTaxId = "";
        static string strTaxType = "";
        static string strCharge = "";
        static string strThaiName = "";
        static string strEngName = "";
        static string strBenAddress1 = "";
        static string strBenAddress2 = "";
        static string strBenAddress3 = "";
        static string strAltName = "";
        static string strAltAddress1 = "";
        static string strAltAddress2 = "";
        static string strAltAddress3 = "";
        static string strAdvice = "";
        static string strEmail = "";
        static string strMobile = "";
        static string strFax = "";
        static string strBankCode = "";
        static string strBranchCode = "";
        static string strAccountNo = "";
        static string strDelivery = "";
        static string strLocation = "";
        static string strExchange = "";
        static string strCrtPresent = "N";
        static string strInvPresent = "N";
        static string strWhtPresent = "N";
        static decimal decPayAmount = 0;
        /// <summary>
        /// intWhtTotal and decWhtTotalAmount together decide whether a row gets the WHT block in
        /// doGeneratePDF; both must be above zero.
        /// </summary>
        static int intWhtTotal = 0;
        static decimal decWhtTotalAmount = 0;
        static int intInvTotal = 0;
        static decimal decInvTotalAmount = 0;
        static string strCustRef = "";
        static string strCustRemark = "";
        static string strPaymentTypeCode = "";
        static string strServicesType = "";
        static string strWHTRunNo = "";
        static string strWHTSeqNo = "";
        static string strWHTSignatory = "";
        static string strWHTPayType = "";
        static string strWHTRemark = "";
        static DateTime dteWHTDeductDate = DateTime.MinValue;
        static string strRemark = "";
        #endregion
        /// <summary>
        /// Body font for the cell fonts created in doGeneratePDF. It is separate from
        /// ITextEvents.bf, which the page events load themselves.
        /// </summary>
        static BaseFont bf;

        #region Generate PDF
        /// <summary>
        /// Writes the report for dsPdfSource into fs, and exceptions propagate to the caller. Each
        /// DataTable is one batch and must be named Table0, Table1 and so on, matching its
        /// position, because tables are looked up by that name. Rows must carry every column
        /// Set_DataRow_PDF reads. The stream is closed here on success.
        /// </summary>
        public static void doGeneratePDF(FileStream fs, DataSet dsPdfSource, string SHA1, string FileCustRef)
        {
            strSHA1 = SHA1;
            strFileCustRef = FileCustRef;
            // dec is the current batch's amount total and is reset when a new batch starts. dca,
            // tall and tbatch cover the whole report (grand amount, grand transaction count and
            // number of batches) and feed the grand-total table.
            decimal dec = 0;
            decimal dca = 0;
            int tall = 0;
            int tbatch = 0;
            // A4 with margins of left 25, right 25, top 65 and bottom 30 points. The top and
            // bottom margins keep the body clear of the header, heading rules and footer that
            // ITextEvents draws.
            Document doc = new Document(PageSize.A4, 25, 25, 65, 30);
            try
            {
                PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                // The event handler must be attached before doc.Open so that the open and
                // first-page events reach it.
                writer.PageEvent = new ITextEvents();
                doc.AddAuthor("user01");
                doc.AddTitle("LORVIRA Business Net Entry Kit");
                doc.AddSubject("Payment Report.");
                // The hash passed in is also stored as the PDF's keywords metadata, besides being
                // printed in every footer.
                doc.AddKeywords(SHA1);
                doc.AddCreator("EldaNex");
                string strDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts);
                string strPath = System.IO.Path.Combine(strDir, "micross.ttf");
                // Identity-H encoding lets cell text use any character the font has glyphs for,
                // not only Windows-1252 ones; embedding is off.
                bf = BaseFont.CreateFont(strPath, BaseFont.IDENTITY_H, false);
                Font FootText = new Font(bf, 7, Font.NORMAL);
                Font FootTextBlod = new Font(bf, 7, Font.BOLD);
                // The document must be open before any content or new page is added. From here on,
                // the writer fires page events.
                doc.Open();
                //Count Page
                pdfPageCount = 0;
                if (dsPdfSource.Tables.Count > 0)
                {
                    tbatch = dsPdfSource.Tables.Count;
                    for (int ChkTab = 0; ChkTab < dsPdfSource.Tables.Count; ChkTab++)
                    {
                        // Each batch is counted as its rows plus 3, divided by 67 lines per page,
                        // and rounded up by the next test. Example: a batch of 100 rows gives 103
                        // / 67 = 1 with remainder 36, so 2 pages. A batch of 10 rows gives 13 / 67
                        // = 0 with remainder 13, so 1 page.
                        pdfPageCount = pdfPageCount + ((dsPdfSource.Tables[ChkTab].Rows.Count + 3) / 67);
                        if ((dsPdfSource.Tables[ChkTab].Rows.Count + 3) % 67 > 0)
                        {
                            pdfPageCount = pdfPageCount + 1;
                        }
                    }
                    // One more page is added for the grand totals, so the two batches above give 2
                    // + 1 + 1 = 4.
                    pdfPageCount++;
                }
                if (dsPdfSource.Tables.Count > 0)
                {
                    PdfPTable t;
                    // The loop runs one step past the last table. Indexes 0 to Count - 1 print
                    // batches, and the final index Count prints the grand totals; with three
                    // tables it runs four times.
                    for (int iTab = 0; iTab <= dsPdfSource.Tables.Count; iTab++)
                    {
                        // Every batch after the first, and the grand totals, start on a fresh
                        // page. The batch amount total is reset there, while the grand totals keep
                        // accumulating.
                        if (iTab > 0)
                        {
                            doc.NewPage();
                            dec = 0;
                        }
                        // Indexes below Count are batches; the else branch is reached only on the
                        // extra final iteration.
                        if (iTab < dsPdfSource.Tables.Count)
                        {
                            // Tables are fetched by the name "Table" plus the loop index rather
                            // than by position, so index 0 looks up "Table0".
                            if (dsPdfSource.Tables["Table" + iTab.ToString()].Rows.Count >= 0)
                            {
                                t = new PdfPTable(9);
                                // -- Init View
                                t.TotalWidth = doc.PageSize.Width - 80;
                                t.WidthPercentage = 100;

                                // Column weights in heading order: No., Code, Beneficiary, Payment
                                // Instruction, Mode, PV No., Service, Charge, Amount.
                                float[] widths = new float[] { 3f, 5f, 13f, 13f, 3f, 6f, 3f, 2f, 6f };
                                t.SetWidths(widths);
                                t.WriteSelectedRows(0, -1, 0, 0, writer.DirectContent);
                                // One printed line per data row, followed by an optional WHT block
                                // for that row.
                                for (int i = 0; i < dsPdfSource.Tables["Table" + iTab.ToString()].Rows.Count; i++)
                                {
                                    DataRow pdfRow = dsPdfSource.Tables["Table" + iTab.ToString()].Rows[i];
                                    // This must run before any field below is read. It clears the
                                    // previous row's values and loads this row's, so a null column
                                    // shows empty rather than the previous value.
                                    Set_DataRow_PDF(pdfRow);
                                    // Numbering restarts at 1 in every batch and is formatted with
                                    // thousands separators.
                                    Paragraph P_No = new Paragraph((i + 1).ToString("#,##0"), FootText);
                                    Paragraph P_Code = new Paragraph(ClassWritePDF.strPNcode, FootText);
                                    Paragraph P_Desc;
                                    // Product code BNT selects strEngName for the beneficiary
                                    // column; every other code, including an empty one, selects
                                    // strThaiName.
                                    if (strProductCode == "BNT")
                                    {
                                        P_Desc = new Paragraph(ClassWritePDF.strEngName, FootText);
                                    }
                                    else
                                    {
                                        P_Desc = new Paragraph(ClassWritePDF.strThaiName, FootText);
                                    }
                                    Paragraph P_Inst = null;
                                    string str1 = "";
                                    // If any of bank code, branch code or account number is blank
                                    // after trimming, the row is shown as a pickup location.
                                    // Otherwise, PPY rows get a PromptPay label and all other
                                    // products get bank, branch and account text.
                                    if (strBankCode.Trim() == "" || strBranchCode.Trim() == "" || strAccountNo.Trim() == "")
                                    {
                                        S1.Business.blPickupLocation bl = new S1.Business.blPickupLocation();
                                        System.Data.DataTable tblsrc = new System.Data.DataTable();
                                        // Looks up the location code and uses only the first
                                        // returned row, and only when its DescEn is not null.
                                        tblsrc = bl.SelectByPkCode(strLocation);
                                        if (tblsrc.Rows.Count > 0)
                                        {
                                            DataRow tdrsrc = tblsrc.Rows[0];
                                            if (tdrsrc["DescEn"] != System.DBNull.Value)
                                            {
                                                str1 = strLocation + "  " + tdrsrc["DescEn"].ToString();
                                            }
                                        }
                                        // If the lookup finds nothing, str1 stays empty and the
                                        // cell reads just "Location : ". With location A1 and
                                        // description Desk, it reads "Location : A1  Desk", with
                                        // two spaces.
                                        P_Inst = new Paragraph("Location : " + str1, FootText);
                                    }
                                    else if (strProductCode == "PPY")
                                    {
                                        // Only bank code 111 gets a label here. A 10-character
                                        // account number is labelled MOB and a 13-character one
                                        // NAT; for example, 0123456789 gives "PromptPay MOB :
                                        // 0123456789".
                                        if (strBankCode == "111" && strAccountNo.Length == 10)
                                        {
                                            P_Inst = new Paragraph("PromptPay MOB : " + strAccountNo, FootText);
                                        }
                                        else if (strBankCode == "111" && strAccountNo.Length == 13)
                                        {
                                            P_Inst = new Paragraph("PromptPay NAT : " + strAccountNo, FootText);
                                        }
                                    }
                                    else
                                    {
                                        S1.Business.blBANKCODE b19 = new S1.Business.blBANKCODE();
                                        System.Data.DataTable t19 = new System.Data.DataTable();
                                        // Looks up the bank by its code. When found and
                                        // BANK_ShortName is not null, str1 becomes the short name,
                                        // a space and the bank code.
                                        t19 = b19.SelectByPkBankCode(strBankCode);
                                        if (t19.Rows.Count > 0)
                                        {
                                            DataRow dr19 = t19.Rows[0];
                                            if (dr19["BANK_ShortName"] != System.DBNull.Value)
                                            {
                                                str1 = dr19["BANK_ShortName"].ToString() + " " + strBankCode;
                                            }
                                        }
                                        // Example: short name XB, bank 002, branch 0101 and
                                        // account 1234567890 give "XB 002 Brn: 0101 Acc:
                                        // 1234567890". When no short name is found, the text
                                        // starts with " Brn:".
                                        P_Inst = new Paragraph(str1 + " Brn: " + strBranchCode + " Acc: " + strAccountNo, FootText);
                                    }
                                    Paragraph P_Mode = new Paragraph(strDelivery, FootText);
                                    Paragraph P_Pno = new Paragraph(strCustRef, FootText);
                                    Paragraph P_Service = new Paragraph(ClassWritePDF.strProductCode, FootText);
                                    Paragraph P_Fee = new Paragraph(ClassWritePDF.strCharge, FootText);
                                    // Amounts use the pattern #,##0.#0, so 1234.5 prints as
                                    // 1,234.50.
                                    Paragraph P_Amount = new Paragraph(ClassWritePDF.decPayAmount.ToString("#,##0.#0"), FootText);
                                    PdfPCell PC1 = new PdfPCell(P_No);
                                    PdfPCell PC2 = new PdfPCell(P_Code);
                                    PdfPCell PC3 = new PdfPCell(P_Desc);
                                    PdfPCell PC4 = new PdfPCell(P_Inst);
                                    PdfPCell P5 = new PdfPCell(P_Mode);
                                    PdfPCell P6 = new PdfPCell(P_Pno);
                                    PdfPCell P7 = new PdfPCell(P_Service);
                                    PdfPCell P8 = new PdfPCell(P_Fee);
                                    PdfPCell P9 = new PdfPCell(P_Amount);
                                    // Amounts are right-aligned, and codes and names left-aligned.
                                    // All cells are top-aligned, so a wrapped name or instruction
                                    // does not shift the other columns of the row.
                                    PC1.HorizontalAlignment = Element.ALIGN_CENTER;
                                    PC2.HorizontalAlignment = Element.ALIGN_LEFT;
                                    PC3.HorizontalAlignment = Element.ALIGN_LEFT;
                                    PC4.HorizontalAlignment = Element.ALIGN_LEFT;
                                    P5.HorizontalAlignment = Element.ALIGN_CENTER;
                                    P6.HorizontalAlignment = Element.ALIGN_LEFT;
                                    P7.HorizontalAlignment = Element.ALIGN_CENTER;
                                    P8.HorizontalAlignment = Element.ALIGN_CENTER;
                                    P9.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    PC1.VerticalAlignment = Element.ALIGN_TOP;
                                    PC2.VerticalAlignment = Element.ALIGN_TOP;
                                    PC3.VerticalAlignment = Element.ALIGN_TOP;
                                    PC4.VerticalAlignment = Element.ALIGN_TOP;
                                    P5.VerticalAlignment = Element.ALIGN_TOP;
                                    P6.VerticalAlignment = Element.ALIGN_TOP;
                                    P7.VerticalAlignment = Element.ALIGN_TOP;
                                    P8.VerticalAlignment = Element.ALIGN_TOP;
                                    P9.VerticalAlignment = Element.ALIGN_TOP;
                                    // No cell borders in the body; lines come only from the page
                                    // rules and the bottom borders of the total cells.
                                    PC1.Border = 0;
                                    PC2.Border = 0;
                                    PC3.Border = 0;
                                    PC4.Border = 0;
                                    P5.Border = 0;
                                    P6.Border = 0;
                                    P7.Border = 0;
                                    P8.Border = 0;
                                    P9.Border = 0;
                                    // Nine cells fill one full row. Any row whose column spans add
                                    // up to a different number would shift later cells into the
                                    // wrong columns.
                                    t.AddCell(PC1);
                                    t.AddCell(PC2);
                                    t.AddCell(PC3);
                                    t.AddCell(PC4);
                                    t.AddCell(P5);
                                    t.AddCell(P6);
                                    t.AddCell(P7);
                                    t.AddCell(P8);
                                    t.AddCell(P9);
                                    // The row's amount is added to both the batch total and the
                                    // grand total, and the grand transaction count grows by one,
                                    // before any WHT lines are added.
                                    dec = dec + decPayAmount;
                                    dca = dca + decPayAmount;
                                    tall++;
                                    // The WHT block is added only when both the row's WHT total
                                    // amount and its WHT count are above zero. A row with only one
                                    // of them set gets no block.
                                    if (decWhtTotalAmount > 0 && intWhtTotal > 0)
                                    {
                                        Paragraph P10 = new Paragraph("", FootText);
                                        Paragraph P11 = new Paragraph("Address 1 : " + strBenAddress1, FootText);
                                        PdfPCell P10_ = new PdfPCell(P10);
                                        PdfPCell P11_ = new PdfPCell(P11);
                                        // Each block line is a 2-span blank indent, a 4-span text
                                        // cell and a 3-span cell. That makes 2 + 4 + 3 = 9, so
                                        // every line fills exactly one table row.
                                        P10_.Colspan = 2;
                                        P11_.Colspan = 4;
                                        P10_.Border = 0;
                                        P11_.Border = 0;
                                        Paragraph P13 = new Paragraph("TAX ID. : " + strTaxId, FootText);
                                        PdfPCell P13_ = new PdfPCell(P13);
                                        P13_.Colspan = 3;
                                        // Alignment values are iTextSharp Element constants: 0 is
                                        // ALIGN_LEFT and 4 is ALIGN_TOP.
                                        P13_.HorizontalAlignment = 0;
                                        P13_.VerticalAlignment = 4;
                                        P13_.Border = 0;
                                        t.AddCell(P10_);
                                        t.AddCell(P11_);
                                        t.AddCell(P13_);
                                        Paragraph P20 = new Paragraph("", FootText);
                                        Paragraph P21 = new Paragraph("Address 2 : " + strBenAddress2, FootText);
                                        PdfPCell P20_ = new PdfPCell(P20);
                                        PdfPCell P21_ = new PdfPCell(P21);
                                        P20_.Colspan = 2;
                                        P21_.Colspan = 4;
                                        P20_.Border = 0;
                                        P21_.Border = 0;
                                        Paragraph P23 = new Paragraph("TAX Type : " + strTaxType, FootText);
                                        PdfPCell P23_ = new PdfPCell(P23);
                                        P23_.Colspan = 3;
                                        P23_.HorizontalAlignment = 0;
                                        P23_.VerticalAlignment = 4;
                                        P23_.Border = 0;
                                        t.AddCell(P20_);
                                        t.AddCell(P21_);
                                        t.AddCell(P23_);
                                        Paragraph P30 = new Paragraph("", FootText);
                                        Paragraph P31 = new Paragraph("Address 3 : " + strBenAddress3, FootText);
                                        PdfPCell P30_ = new PdfPCell(P30);
                                        PdfPCell P31_ = new PdfPCell(P31);
                                        P30_.Colspan = 2;
                                        P31_.Colspan = 4;
                                        P30_.Border = 0;
                                        P31_.Border = 0;
                                        // The third line has an empty right-hand cell so the row
                                        // still totals nine spans.
                                        Paragraph P33 = new Paragraph("", FootText);
                                        PdfPCell P33_ = new PdfPCell(P33);
                                        P33_.Colspan = 3;
                                        P33_.HorizontalAlignment = 0;
                                        P33_.VerticalAlignment = 4;
                                        P33_.Border = 0;
                                        t.AddCell(P30_);
                                        t.AddCell(P31_);
                                        t.AddCell(P33_);
                                        Paragraph P40 = new Paragraph("", FootText);
                                        PdfPCell P40_ = new PdfPCell(P40);
                                        P40_.Colspan = 2;
                                        P40_.Border = 0;
                                        // Fourth line: the sequence number, passed with 6 to
                                        // ClassCommon.FillZeroLeft, and the running number share
                                        // one 4-span cell, and the total WHT amount fills the last
                                        // 3 spans.
                                        Paragraph P43 = new Paragraph("Seq. No. : " + ClassCommon.FillZeroLeft(6, strWHTSeqNo) + "   Running No. : " + strWHTRunNo, FootText);
                                        PdfPCell P43_ = new PdfPCell(P43);
                                        P43_.HorizontalAlignment = 0;
                                        P43_.VerticalAlignment = 4;
                                        P43_.Border = 0;
                                        P43_.Colspan = 4;
                                        Paragraph P46 = new Paragraph("Total WHT. Amt. : " + decWhtTotalAmount.ToString("#,##0.#0"), FootText);
                                        PdfPCell P46_ = new PdfPCell(P46);
                                        P46_.Colspan = 3;
                                        P46_.HorizontalAlignment = 0;
                                        P46_.VerticalAlignment = 4;
                                        P46_.Border = 0;
                                        t.AddCell(P40_);
                                        t.AddCell(P43_);
                                        t.AddCell(P46_);
                                        S1.Business.blPAYWHT blWHT = new S1.Business.blPAYWHT();
                                        System.Data.DataTable tblWHT = new System.Data.DataTable();
                                        tblWHT.Clear();
                                        // One detail line is added per WHT row returned for this
                                        // transaction number; none is added if the lookup returns
                                        // no rows.
                                        tblWHT = blWHT.SelectByIxTxnNo(intTxnNo);
                                        if (tblWHT.Rows.Count > 0)
                                        {
                                            for (int ix = 0; ix < tblWHT.Rows.Count; ix++)
                                            {
                                                decimal whtamt = 0;
                                                string whttype = "";
                                                string whtdesc = "";
                                                decimal whtrate = 0;
                                                decimal whbase = 0;
                                                DataRow tdr = tblWHT.Rows[ix];
                                                if (tdr["WhtNo"] != System.DBNull.Value)
                                                {
                                                    Convert.ToInt64(tdr["WhtNo"].ToString());
                                                }
                                                if (tdr["TxnNo"] != System.DBNull.Value)
                                                {
                                                    Convert.ToInt64(tdr["TxnNo"].ToString());
                                                }
                                                // Each column left null keeps the zero or empty
                                                // default set above, so a missing rate prints as 0
                                                // and a missing type as blank.
                                                if (tdr["WhtAmount"] != System.DBNull.Value)
                                                {
                                                    whtamt = Convert.ToDecimal(tdr["WhtAmount"].ToString());
                                                }
                                                if (tdr["WhtIncomeType"] != System.DBNull.Value)
                                                {
                                                    whttype = tdr["WhtIncomeType"].ToString();
                                                }
                                                if (tdr["WhtIncomeDesc"] != System.DBNull.Value)
                                                {
                                                    whtdesc = tdr["WhtIncomeDesc"].ToString();
                                                }
                                                if (tdr["WhtDeductRate"] != System.DBNull.Value)
                                                {
                                                    whtrate = Convert.ToDecimal(tdr["WhtDeductRate"].ToString());
                                                }
                                                if (tdr["WhtBaseAmount"] != System.DBNull.Value)
                                                {
                                                    whbase = Convert.ToDecimal(tdr["WhtBaseAmount"].ToString());
                                                }
                                                Paragraph P50 = new Paragraph("", FootText);
                                                // The rate uses #,##0.## and drops unneeded
                                                // decimals: 3 prints as "3%" and 1.5 as "1.5%".
                                                Paragraph P51 = new Paragraph("Rate Type : " + whttype + "   Rate : " + whtrate.ToString("#,##0.##") + "%     " + whtdesc, FootText);
                                                Paragraph P52 = new Paragraph("Base Amt. : " + whbase.ToString("#,##0.#0"), FootText);
                                                Paragraph P53 = new Paragraph("WHT. Amt. : " + whtamt.ToString("#,##0.#0"), FootText);
                                                PdfPCell P50_ = new PdfPCell(P50);
                                                PdfPCell P51_ = new PdfPCell(P51);
                                                PdfPCell P52_ = new PdfPCell(P52);
                                                PdfPCell P53_ = new PdfPCell(P53);
                                                // Spans 2 + 2 + 2 + 3 = 9: indent, type and rate,
                                                // base amount, and WHT amount.
                                                P50_.Colspan = 2;
                                                P51_.Colspan = 2;
                                                P52_.Colspan = 2;
                                                P53_.Colspan = 3;
                                                P50_.Border = 0;
                                                P51_.Border = 0;
                                                P52_.Border = 0;
                                                P53_.Border = 0;
                                                P50_.HorizontalAlignment = 0;
                                                P51_.HorizontalAlignment = 0;
                                                P52_.HorizontalAlignment = 0;
                                                P53_.HorizontalAlignment = 0;
                                                P50_.VerticalAlignment = 4;
                                                P51_.VerticalAlignment = 4;
                                                P52_.VerticalAlignment = 4;
                                                P53_.VerticalAlignment = 4;
                                                t.AddCell(P50_);
                                                t.AddCell(P51_);
                                                t.AddCell(P52_);
                                                t.AddCell(P53_);
                                            }
                                        }
                                    }
                                }
                                // After the batch's rows come a blank full-width spacer row and
                                // then two total rows, each a 7-span label and a 2-span figure.
                                Paragraph P0 = new Paragraph(" ", FootText);
                                PdfPCell P0_ = new PdfPCell(P0);
                                P0_.Colspan = 9;
                                P0_.Border = 0;
                                P0_.HorizontalAlignment = 0;
                                P0_.VerticalAlignment = 4;
                                t.AddCell(P0_);
                                Paragraph P1 = new Paragraph("Total Transaction :", FootTextBlod);
                                PdfPCell P1_ = new PdfPCell(P1);
                                P1_.Colspan = 7;
                                P1_.Border = 0;
                                // 2 is ALIGN_RIGHT and 5 is ALIGN_MIDDLE, so labels sit
                                // right-aligned against their figures.
                                P1_.HorizontalAlignment = 2;
                                P1_.VerticalAlignment = 5;
                                t.AddCell(P1_);
                                // The transaction count is the table's row count, which equals the
                                // number of lines printed for this batch.
                                int iTall = dsPdfSource.Tables["Table" + iTab.ToString()].Rows.Count;
                                Paragraph P2 = new Paragraph(iTall.ToString("#,##0"), FootTextBlod);
                                PdfPCell P2_ = new PdfPCell(P2);
                                P2_.Colspan = 2;
                                // Border 2 is Rectangle.BOTTOM, so only a line under each total
                                // figure is drawn.
                                P2_.Border = 2;
                                P2_.HorizontalAlignment = 2;
                                P2_.VerticalAlignment = 4;
                                t.AddCell(P2_);
                                Paragraph P3 = new Paragraph("Total Amount :", FootTextBlod);
                                PdfPCell P3_ = new PdfPCell(P3);
                                P3_.Colspan = 7;
                                P3_.Border = 0;
                                P3_.HorizontalAlignment = 2;
                                P3_.VerticalAlignment = 5;
                                t.AddCell(P3_);
                                // dec holds only this batch's amounts because it is reset when
                                // each later batch starts.
                                Paragraph P4 = new Paragraph(dec.ToString("#,##0.#0"), FootTextBlod);
                                PdfPCell P4_ = new PdfPCell(P4);
                                P4_.Colspan = 2;
                                P4_.Border = 2;
                                P4_.HorizontalAlignment = 2;
                                P4_.VerticalAlignment = 4;
                                t.AddCell(P4_);
                                // Adding the finished table lays it out, and iTextSharp breaks it
                                // across pages as needed. Each break fires OnEndPage and
                                // OnStartPage while the static fields still hold the batch's last
                                // row.
                                doc.Add(t);
                            }
                        }
                        else
                        {
                            // Final iteration: the grand-total table, with the same spacer and
                            // label/figure layout as the batch totals.
                            PdfPTable gH = new PdfPTable(9);
                            gH.TotalWidth = doc.PageSize.Width - 80;
                            gH.WidthPercentage = 100;
                            float[] widths = new float[] { 3f, 4f, 13f, 13f, 3f, 6f, 3f, 3f, 6f };
                            gH.SetWidths(widths);
                            gH.WriteSelectedRows(0, -1, 0, 0, writer.DirectContent);
                            Paragraph P0 = new Paragraph(" ", FootText);
                            PdfPCell P0_ = new PdfPCell(P0);
                            P0_.Colspan = 9;
                            P0_.Border = 0;
                            P0_.HorizontalAlignment = 0;
                            P0_.VerticalAlignment = 4;
                            gH.AddCell(P0_);
                            Paragraph P1 = new Paragraph("Total Batch :", FootTextBlod);
                            PdfPCell P1_ = new PdfPCell(P1);
                            P1_.Colspan = 7;
                            P1_.Border = 0;
                            P1_.HorizontalAlignment = 2;
                            P1_.VerticalAlignment = 5;
                            gH.AddCell(P1_);
                            // Number of batches, which is the number of tables in the DataSet.
                            Paragraph P2 = new Paragraph(tbatch.ToString("#,##0"), FootTextBlod);
                            PdfPCell P2_ = new PdfPCell(P2);
                            P2_.Colspan = 2;
                            P2_.Border = 2;
                            P2_.HorizontalAlignment = 2;
                            P2_.VerticalAlignment = 4;
                            gH.AddCell(P2_);
                            Paragraph P3 = new Paragraph("Grand Total Transaction :", FootTextBlod);
                            PdfPCell P3_ = new PdfPCell(P3);
                            P3_.Colspan = 7;
                            P3_.Border = 0;
                            P3_.HorizontalAlignment = 2;
                            P3_.VerticalAlignment = 5;
                            gH.AddCell(P3_);
                            // Transactions counted across all batches in the row loop.
                            Paragraph P4 = new Paragraph(tall.ToString("#,##0"), FootTextBlod);
                            PdfPCell P4_ = new PdfPCell(P4);
                            P4_.Colspan = 2;
                            P4_.Border = 2;
                            P4_.HorizontalAlignment = 2;
                            P4_.VerticalAlignment = 4;
                            gH.AddCell(P4_);
                            Paragraph P5 = new Paragraph("Grand Total Amount :", FootTextBlod);
                            PdfPCell P5_ = new PdfPCell(P5);
                            P5_.Colspan = 7;
                            P5_.Border = 0;
                            P5_.HorizontalAlignment = 2;
                            P5_.VerticalAlignment = 5;
                            gH.AddCell(P5_);
                            // Amounts summed across all batches; for example, batches totalling
                            // 1,000.00 and 250.50 give 1,250.50.
                            Paragraph P6 = new Paragraph(dca.ToString("#,##0.#0"), FootTextBlod);
                            PdfPCell P6_ = new PdfPCell(P6);
                            P6_.Colspan = 2;
                            P6_.Border = 2;
                            P6_.HorizontalAlignment = 2;
                            P6_.VerticalAlignment = 4;
                            gH.AddCell(P6_);
                            doc.Add(gH);
                        }
                    }
                }
                // Closing the document finishes the last page, which fires its OnEndPage, and
                // writes the PDF. The writer and the caller's stream are closed afterwards.
                doc.Close();
                writer.Close();
                fs.Close();
            }
            catch (Exception e) { throw e; }
            finally
            {
                // The document is closed again in finally so that it is also closed when an
                // exception left it open. Any error from this second close is ignored so it cannot
                // replace an exception already propagating.
                try
                {
                    doc.Close();
                }
                catch { }
            }
        }
        #endregion
        #region SetRow

        /// <summary>
        /// DataRow To String
        /// </summary>
        private static void Set_DataRow_PDF(DataRow dr)
        {
            // Every field is reset before the row is read, so values from the previous row never
            // carry over into this one when a column is null.
            intTxnNo = 0;
            intBatchNo = 0;
            strProductCode = "";
            strCOMcode = "";
            strCOMAccountNo = "";
            strCOMAccountName = "";
            dteValueDate = DateTime.MinValue;
            strPNcode = "";
            strTaxId = "";
            strTaxType = "";
            strCharge = "";
            strThaiName = "";
            strEngName = "";
            strBenAddress1 = "";
            strBenAddress2 = "";
            strBenAddress3 = "";
            strAltName = "";
            strAltAddress1 = "";
            strAltAddress2 = "";
            strAltAddress3 = "";
            strAdvice = "";
            strEmail = "";
            strMobile = "";
            strFax = "";
            strBankCode = "";
            strBranchCode = "";
            strAccountNo = "";
            strDelivery = "";
            strLocation = "";
            strExchange = "";
            strCrtPresent = "";
            strInvPresent = "";
            strWhtPresent = "";
            decPayAmount = 0;
            intWhtTotal = 0;
            decWhtTotalAmount = 0;
            intInvTotal = 0;
            decInvTotalAmount = 0;
            strCustRef = "";
            strCustRemark = "";
            strPaymentTypeCode = "";
            strServicesType = "";
            strWHTRunNo = "";
            strWHTSeqNo = "";
            strWHTSignatory = "";
            strWHTPayType = "";
            strWHTRemark = "";
            dteWHTDeductDate = DateTime.MinValue;
            strRemark = "";
            // Each column is read only when it is not DBNull. The row must contain every column
            // named here, because DataRow's string indexer throws ArgumentException for an unknown
            // column name.
            if (dr["TxnNo"] != System.DBNull.Value)
            {
                // Numeric and date values go through ToString and back through Convert, so they
                // are parsed with the current culture. A value that does not parse throws
                // FormatException and stops the report.
                intTxnNo = Convert.ToInt64(dr["TxnNo"].ToString());
            }
            if (dr["BatchNo"] != System.DBNull.Value)
            {
                intBatchNo = Convert.ToInt64(dr["BatchNo"].ToString());
            }
            if (dr["COMcode"] != System.DBNull.Value)
            {
                strCOMcode = dr["COMcode"].ToString();
            }
            if (dr["COMAccount"] != System.DBNull.Value)
            {
                strCOMAccountNo = dr["COMAccount"].ToString();
            }
            if (dr["COMAccName"] != System.DBNull.Value)
            {
                strCOMAccountName = dr["COMAccName"].ToString();
            }
            if (dr["ValueDate"] != System.DBNull.Value)
            {
                dteValueDate = Convert.ToDateTime(dr["ValueDate"].ToString());
            }
            if (dr["ProductCode"] != System.DBNull.Value)
            {
                strProductCode = dr["ProductCode"].ToString();
            }
            if (dr["PNcode"] != System.DBNull.Value)
            {
                strPNcode = dr["PNcode"].ToString();
            }
            if (dr["PNtax"] != System.DBNull.Value)
            {
                strTaxId = dr["PNtax"].ToString();
            }

            if (dr["PNtax_type"] != System.DBNull.Value)
            {
                strTaxType = dr["PNtax_type"].ToString();
            }
            if (dr["PNname_th"] != System.DBNull.Value)
            {
                strThaiName = dr["PNname_th"].ToString();
            }
            if (dr["PNname_en"] != System.DBNull.Value)
            {
                strEngName = dr["PNname_en"].ToString();
            }
            if (dr["PNaddress1"] != System.DBNull.Value)
            {
                strBenAddress1 = dr["PNaddress1"].ToString();
            }
            if (dr["PNaddress2"] != System.DBNull.Value)
            {
                strBenAddress2 = dr["PNaddress2"].ToString();
            }
            if (dr["PNaddress3"] != System.DBNull.Value)
            {
                strBenAddress3 = dr["PNaddress3"].ToString();
            }
            if (dr["AltWhtName"] != System.DBNull.Value)
            {
                strAltName = dr["AltWhtName"].ToString();
            }
            if (dr["AltWhtaddress1"] != System.DBNull.Value)
            {
                strAltAddress1 = dr["AltWhtaddress1"].ToString();
            }
            if (dr["AltWhtaddress2"] != System.DBNull.Value)
            {
                strAltAddress2 = dr["AltWhtaddress2"].ToString();
            }
            if (dr["AltWhtaddress3"] != System.DBNull.Value)
            {
                strAltAddress3 = dr["AltWhtaddress3"].ToString();
            }
            if (dr["PNemail"] != System.DBNull.Value)
            {
                strEmail = dr["PNemail"].ToString();
            }
            if (dr["PNfax"] != System.DBNull.Value)
            {
                strFax = dr["PNfax"].ToString();
            }
            if (dr["PNmobile"] != System.DBNull.Value)
            {
                strMobile = dr["PNmobile"].ToString();
            }
            if (dr["PNadvice"] != System.DBNull.Value)
            {
                strAdvice = dr["PNadvice"].ToString();
            }
            if (dr["PNbank"] != System.DBNull.Value)
            {
                strBankCode = dr["PNbank"].ToString();
            }
            if (dr["PNbrn"] != System.DBNull.Value)
            {
                strBranchCode = dr["PNbrn"].ToString();
            }
            if (dr["PNacc"] != System.DBNull.Value)
            {
                strAccountNo = dr["PNacc"].ToString();
            }
            if (dr["PNcharge"] != System.DBNull.Value)
            {
                strCharge = dr["PNcharge"].ToString();
                // Charge is normalised: anything other than "B" after trimming and upper-casing
                // becomes "C". For example, "X" or "c" becomes "C", while " b " passes the test
                // and is kept unchanged; a null column leaves it empty.
                if (strCharge.Trim().ToUpper() != "B")
                {
                    strCharge = "C";
                }
            }
            if (dr["PNlocation"] != System.DBNull.Value)
            {
                strLocation = dr["PNlocation"].ToString();
            }
            if (dr["PNdelivery"] != System.DBNull.Value)
            {
                strDelivery = dr["PNdelivery"].ToString();
            }
            if (dr["PNexchangeDocs"] != System.DBNull.Value)
            {
                strExchange = dr["PNexchangeDocs"].ToString();
            }
            if (dr["CrtPresent"] != System.DBNull.Value)
            {
                strCrtPresent = dr["CrtPresent"].ToString();
            }
            if (dr["InvPresent"] != System.DBNull.Value)
            {
                strInvPresent = dr["InvPresent"].ToString();
            }
            if (dr["WhtPresent"] != System.DBNull.Value)
            {
                strWhtPresent = dr["WhtPresent"].ToString();
            }
            if (dr["PayAmount"] != System.DBNull.Value)
            {
                decPayAmount = Convert.ToDecimal(dr["PayAmount"].ToString());
            }
            if (dr["WhtTotal"] != System.DBNull.Value)
            {
                // Convert.ToInt16 limits the count, here and for InvTotal, to -32768 through
                // 32767; a larger value throws OverflowException.
                intWhtTotal = Convert.ToInt16(dr["WhtTotal"].ToString());
            }
            if (dr["WhtTotalAmount"] != System.DBNull.Value)
            {
                decWhtTotalAmount = Convert.ToDecimal(dr["WhtTotalAmount"].ToString());
            }
            if (dr["InvTotal"] != System.DBNull.Value)
            {
                intInvTotal = Convert.ToInt16(dr["InvTotal"].ToString());
            }
            if (dr["InvTotalAmount"] != System.DBNull.Value)
            {
                decInvTotalAmount = Convert.ToDecimal(dr["InvTotalAmount"].ToString());
            }
            if (dr["CustRef"] != System.DBNull.Value)
            {
                strCustRef = dr["CustRef"].ToString();
            }
            if (dr["CustRemark"] != System.DBNull.Value)
            {
                strCustRemark = dr["CustRemark"].ToString();
            }
            if (dr["PaymentTypeCode"] != System.DBNull.Value)
            {
                strPaymentTypeCode = dr["PaymentTypeCode"].ToString();
            }
            if (dr["ServicesType"] != System.DBNull.Value)
            {
                strServicesType = dr["ServicesType"].ToString();
            }
            if (dr["WHTRunNo"] != System.DBNull.Value)
            {
                strWHTRunNo = dr["WHTRunNo"].ToString();
            }
            if (dr["WHTSeqNo"] != System.DBNull.Value)
            {
                strWHTSeqNo = dr["WHTSeqNo"].ToString();
            }
            if (dr["WHTSignatory"] != System.DBNull.Value)
            {
                strWHTSignatory = dr["WHTSignatory"].ToString();
            }
            if (dr["WHTPayType"] != System.DBNull.Value)
            {
                strWHTPayType = dr["WHTPayType"].ToString();
            }
            if (dr["WHTRemark"] != System.DBNull.Value)
            {
                strWHTRemark = dr["WHTRemark"].ToString();
            }
            if (dr["WHTDeductDate"] != System.DBNull.Value)
            {
                dteWHTDeductDate = Convert.ToDateTime(dr["WHTDeductDate"].ToString());
            }
            if (dr["Remark"] != System.DBNull.Value)
            {
                strRemark = dr["Remark"].ToString();
            }
        }
        #endregion
    }
}
