/*
 * Builds a PDF payment report for one batch and opens it in the desktop's default viewer.
 * doGeneratePDF reads the batch's rows and calls Set_DataRow_PDF for each one, which loads that
 * row into static fields. It then builds one nine-column table line per payment from those fields.
 * When a payment carries withholding tax, extra lines follow it, including one per detail row from
 * a second lookup. Totals close the table. The nested ITextEvents handler draws the logo, the
 * company header, the column headings, the rules and the page number on every page, reading the
 * company fields that doGeneratePDF must set before any page ends.
 */
using System;
using System.Data;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using S1.Business;

namespace EldaNex
{
    /// <summary>
    /// Static report builder: every member is static, so all report state lives in the fields below
    /// and is shared by every call to doGeneratePDF and by the page-event handler.
    /// </summary>
    class ClassWritePDFreport
    {

        /// <summary>
        /// Company-level values copied from doGeneratePDF's arguments; OnEndPage reads them to
        /// print the Corp. ID, account and value date at the top of every page.
        /// </summary>
        private static string strCOMcode = "";
        private static string strCOMAccountNo = "";
        private static string strCOMAccountName = "";
        private static string strValueDate = "";

        /// <summary>
        /// Per-transaction values. Set_DataRow_PDF clears them all and reloads them for each row,
        /// so at any moment they describe only the row currently being written.
        /// </summary>
        private static Int64 intTxnNo = 0;
        private static Int64 intBatchNo = 0;
        private static string strProductCode = "";
        private static string strPNcode = "";
        private static string strTaxId = "";
        private static string strTaxType = "";
        private static string strCharge = "";
        private static string strThaiName = "";
        private static string strEngName = "";
        private static string strBenAddress1 = "";
        private static string strBenAddress2 = "";
        private static string strBenAddress3 = "";
        private static string strAltName = "";
        private static string strAltAddress1 = "";
        private static string strAltAddress2 = "";
        private static string strAltAddress3 = "";
        private static string strAdvice = "";
        private static string strEmail = "";
        private static string strMobile = "";
        private static string strFax = "";
        private static string strBankCode = "";
        private static string strAccountNo = "";
        private static string strDelivery = "";
        private static string strLocation = "";
        private static string strExchange = "";
        /// <summary>
        /// These three start as "N", but Set_DataRow_PDF resets them to an empty string before
        /// reading each row.
        /// </summary>
        private static string strCrtPresent = "N";
        private static string strInvPresent = "N";
        private static string strWhtPresent = "N";
        /// <summary>
        /// Read from the row's PayAmount column; each row's value is added to the report's Total
        /// Amount.
        /// </summary>
        private static decimal decPayAmount = 0;
        /// <summary>
        /// Together with decWhtTotalAmount, decides whether the withholding-tax lines are written
        /// under a payment; both must be above zero.
        /// </summary>
        private static int intWhtTotal = 0;
        private static decimal decWhtTotalAmount = 0;
        private static int intInvTotal = 0;
        private static decimal decInvTotalAmount = 0;
        private static string strCustRef = "";
        private static string strCustRemark = "";

        private static string strPaymentTypeCode = "";
        private static string strServicesType = "";
        private static string strWHTRunNo = "";
        private static string strWHTSeqNo = "";
        private static string strWHTSignatory = "";
        private static string strWHTPayType = "";
        private static string strWHTRemark = "";
        /// <summary>
        /// Stays DateTime.MinValue for any row whose WHTDeductDate column is null.
        /// </summary>
        private static DateTime dteWHTDeductDate = DateTime.MinValue;
        private static string strRemark = "";


        /// <summary>
        /// Body font, built with IDENTITY_H encoding so any glyph the font file contains can be
        /// shown, not only CP1252 characters. Names outside Latin text depend on this.
        /// </summary>
        private static BaseFont bf;
        /// <summary>
        /// Reset and recomputed on each call from the row count.
        /// </summary>
        private static int pdfPageCount = 0;

        /// <summary>
        /// Writes the report into fs, which must already be open for writing to the file at
        /// PDFpath. The method closes fs itself and then launches the viewer on PDFpath. BatchNo
        /// must be empty or an Int64 string; any other text makes Convert.ToInt64 throw.
        /// </summary>
        public static void doGeneratePDF(FileStream fs, string PDFpath, string BatchNo, string ComAccNo, string ComAccName,string ComCode,string ValueDate)
        {
            // Running sum of every row's PayAmount, printed as Total Amount.
            decimal rpt_Amt = 0;

            // A4 is 595 x 842 points. The 65-point top margin starts the body at y = 777, just
            // under the heading rules OnEndPage draws at 792 and 779. The 30-point bottom margin
            // matches the footer rule at y = 30.
            Document document = new Document(PageSize.A4, 25f, 25f, 65f, 30f);

            try
            {
                // The writer binds the document to fs. The page events are attached before
                // document.Open so that OnOpenDocument runs and sets up the content byte and
                // templates OnEndPage uses.
                PdfWriter pdfwriter = PdfWriter.GetInstance(document, fs);
                ITextEvents iTextEvents = new ITextEvents();
                pdfwriter.PageEvent = iTextEvents;

                document.AddAuthor("user01");
                document.AddTitle("LORVIRA Business Net Entry Kit");
                document.AddSubject("Payment Report.");
                document.AddKeywords("");
                document.AddCreator("EldaNex");
                // The font file is taken from the system fonts folder. If it is absent, CreateFont
                // throws and the exception leaves through the catch below.
                string winPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "micross.ttf");
                bf = BaseFont.CreateFont(winPath, BaseFont.IDENTITY_H, false);
                Font fontN = new Font(bf, 7, Font.NORMAL);
                Font FontB = new Font(bf, 7, Font.BOLD);
                // Opening the document fires OnOpenDocument. From here on, each finished page
                // fires OnEndPage.
                document.Open();

                blPAYTXN myclsBlPAYTXN = new blPAYTXN();
                DataTable AllMember = new DataTable();

                // An empty batch number is looked up as batch 0 rather than failing the Int64
                // conversion.
                if (BatchNo == "")
                {
                    BatchNo = "0";
                }
                // These must be set before the table is added at the end, because the page events
                // read them while pages are being finished.
                strCOMcode = ComCode;
                strCOMAccountNo = ComAccNo;
                strCOMAccountName = ComAccName;
                strValueDate = ValueDate;
                AllMember = myclsBlPAYTXN.SelectByIxBatchnoAllValidate(Convert.ToInt64(BatchNo));


                pdfPageCount = 0;
                // A row count is never negative, so the table and its totals are always written.
                // With no rows the report shows only the spacer and totals with 0 and 0.00.
                if (AllMember.Rows.Count >= 0)
                {
                    // Nine columns, matching the nine headings OnEndPage writes. The relative
                    // widths sum to 54, so the beneficiary and instruction columns each get 13/54
                    // of the width.
                    PdfPTable table = new PdfPTable(9);
                    // The table is added through document.Add with WidthPercentage 100 and no
                    // locked width, so its width comes from the space between the margins (595 -
                    // 25 - 25 = 545 points).
                    table.TotalWidth = document.PageSize.Width - 80f;
                    table.WidthPercentage = 100;
                    table.SetWidths(new float[] { 3f, 5f, 13f, 13f, 3f, 6f, 3f, 2f, 6f });
                    table.WriteSelectedRows(0, -1, 0, 0, pdfwriter.DirectContent);

                    //Table content
                    pdfPageCount = (AllMember.Rows.Count + 3) / 67;
                    if (((AllMember.Rows.Count + 3) % 67) > 0)
                    {
                        pdfPageCount += 1;
                    }
                    // Each pass writes one nine-cell line for a payment, followed by its
                    // withholding-tax lines if it has any.
                    for (int i = 0; i < AllMember.Rows.Count; i++)
                    {
                        DataRow dr = AllMember.Rows[i];
                        // Must run before anything else in the loop, since every cell below reads
                        // the static fields it fills.
                        Set_DataRow_PDF(dr);

                        // Running number is 1-based with thousands grouping: i = 999 prints
                        // "1,000".
                        Paragraph a01_No = new Paragraph((i + 1).ToString("#,##0"), fontN);
                        Paragraph a02_PNCode = new Paragraph(strPNcode, fontN);

                        Paragraph a03_BeneficiaryName;
                        // Product code "BNT" shows the English name; every other code shows the
                        // Thai name.
                        if (strProductCode == "BNT")
                        {
                            a03_BeneficiaryName = new Paragraph(strEngName, fontN);
                        }
                        else
                        {
                            a03_BeneficiaryName = new Paragraph(strThaiName, fontN);
                        }

                        Paragraph a04_Instruction = null;
                        string DBFieldValue = "";
                        // Blank bank code and account means the payment is a pickup. The
                        // instruction then shows the pickup location code with its English
                        // description, or just "Location : " when the lookup finds no row or a
                        // null DescEn.
                        if (strBankCode.Trim() == "" && strAccountNo.Trim() == "")
                        {
                            blPickupLocation myclsBlPickupLocation = new blPickupLocation();
                            DataTable dtblPickupLocation = new DataTable();
                            dtblPickupLocation = myclsBlPickupLocation.SelectByPkCode(strLocation);
                            if (dtblPickupLocation.Rows.Count > 0)
                            {
                                DataRow myDataRow;
                                myDataRow = dtblPickupLocation.Rows[0];
                                if (myDataRow["DescEn"] != DBNull.Value)
                                { DBFieldValue = strLocation + "  " + myDataRow["DescEn"].ToString(); }
                            }
                            a04_Instruction = new Paragraph("Location : " + DBFieldValue, fontN);
                        }
                        else if (strProductCode == "PPY" )
                        {
                            // Bank code 111 with a 10-character account is labelled MOB, and with
                            // 13 characters NAT. These two cases are the only ones that build an
                            // instruction text in this branch.
                            if (strBankCode=="111" && strAccountNo.Length == 10)
                            { a04_Instruction = new Paragraph("PromptPay MOB : " + strAccountNo, fontN); }
                            else if (strBankCode == "111" && strAccountNo.Length == 13)
                            { a04_Instruction = new Paragraph("PromptPay NAT : " + strAccountNo, fontN); }
                        }
                        else
                        {
                            // Ordinary transfers look up the bank's short name by code. If no row
                            // is found or the name is null, only the empty prefix is shown before
                            // the account.
                            blBANKCODE myclsBlBANKCODE = new blBANKCODE();
                            DataTable dtblBANKCODE = new DataTable();
                            dtblBANKCODE = myclsBlBANKCODE.SelectByPkBankCode(strBankCode);
                            if (dtblBANKCODE.Rows.Count > 0)
                            {
                                DataRow myDataRow;
                                myDataRow = dtblBANKCODE.Rows[0];
                                if (myDataRow["BANK_ShortName"] != DBNull.Value)
                                { DBFieldValue = strBankCode + "  "+myDataRow["BANK_ShortName"].ToString(); } 
                            }
                             a04_Instruction = new Paragraph("Bank : " + DBFieldValue + "   Acc. : " + strAccountNo, fontN);
                        }
                        // Body columns do not follow the heading names one to one. The delivery
                        // value sits under "Mode", CustRef under "PV No." and the product code
                        // under "Service".
                        Paragraph a05_PVNo = new Paragraph(strDelivery,fontN);
                        Paragraph a07_CustRef = new Paragraph(strCustRef, fontN);
                        Paragraph a08_Product = new Paragraph(strProductCode, fontN);
                        Paragraph a09_Charge = new Paragraph(strCharge, fontN);
                        // The "#,##0.#0" format always gives two decimals: 1234.5 prints
                        // "1,234.50" and 0 prints "0.00".
                        Paragraph a10_PayAmount = new Paragraph(decPayAmount.ToString("#,##0.#0"), fontN);

                        PdfPCell cell_a01_No = new PdfPCell(a01_No);
                        PdfPCell cell_a02_PNCode = new PdfPCell(a02_PNCode);
                        PdfPCell cell_a03_BeneficiaryName = new PdfPCell(a03_BeneficiaryName);
                        PdfPCell cell_a04_Instruction = new PdfPCell(a04_Instruction);
                        PdfPCell cell_a05_PVNo = new PdfPCell(a05_PVNo);
                        PdfPCell cell_a07_CustRef = new PdfPCell(a07_CustRef);
                        PdfPCell cell_a08_Product = new PdfPCell(a08_Product);
                        PdfPCell cell_a09_Charge = new PdfPCell(a09_Charge);
                        PdfPCell cell_a10_PayAmount = new PdfPCell(a10_PayAmount);
     
                        // iText alignment codes: 0 is left, 1 is centre, 2 is right. The number,
                        // mode, service and charge columns are centred, and the amount is
                        // right-aligned.
                        cell_a01_No.HorizontalAlignment = 1;
                        cell_a02_PNCode.HorizontalAlignment = 0;
                        cell_a03_BeneficiaryName.HorizontalAlignment = 0;
                        cell_a04_Instruction.HorizontalAlignment = 0;
                        cell_a05_PVNo.HorizontalAlignment = 1;
                        cell_a07_CustRef.HorizontalAlignment = 0;
                        cell_a08_Product.HorizontalAlignment = 1;
                        cell_a09_Charge.HorizontalAlignment = 1;
                        cell_a10_PayAmount.HorizontalAlignment = 2;

                        // Vertical code 4 is top alignment. Code 0 below removes every border, so
                        // the body shows no grid.
                        cell_a01_No.VerticalAlignment = 4;
                        cell_a02_PNCode.VerticalAlignment = 4;
                        cell_a03_BeneficiaryName.VerticalAlignment = 4;
                        cell_a04_Instruction.VerticalAlignment = 4;
                        cell_a05_PVNo.VerticalAlignment = 4;
                        cell_a07_CustRef.VerticalAlignment = 4;
                        cell_a08_Product.VerticalAlignment = 4;
                        cell_a09_Charge.VerticalAlignment = 4;
                        cell_a10_PayAmount.VerticalAlignment = 4;

                        cell_a01_No.Border = 0;
                        cell_a02_PNCode.Border = 0;
                        cell_a03_BeneficiaryName.Border = 0;
                        cell_a04_Instruction.Border = 0;
                        cell_a05_PVNo.Border = 0;
                        cell_a07_CustRef.Border = 0;
                        cell_a08_Product.Border = 0;
                        cell_a09_Charge.Border = 0;
                        cell_a10_PayAmount.Border = 0;

                        // The cells are added in heading order. A PdfPTable fills its rows left to
                        // right, so adding the nine cells in sequence completes exactly one line.
                        table.AddCell(cell_a01_No);
                        table.AddCell(cell_a02_PNCode);
                        table.AddCell(cell_a03_BeneficiaryName);
                        table.AddCell(cell_a04_Instruction);
                        table.AddCell(cell_a05_PVNo);
                        table.AddCell(cell_a07_CustRef);
                        table.AddCell(cell_a08_Product);
                        table.AddCell(cell_a09_Charge);
                        table.AddCell(cell_a10_PayAmount);

                        rpt_Amt = rpt_Amt + decPayAmount;

                        // The withholding block appears only when the row has both a positive WHT
                        // count and a positive WHT total. A row with a total but a zero count
                        // shows no block.
                        if (decWhtTotalAmount > 0 && intWhtTotal > 0)
                        {
                            Paragraph wh01_Space = new Paragraph("", fontN);
                            Paragraph wh02_Address1 = new Paragraph("Address 1 : " + strBenAddress1, fontN);

                            PdfPCell cell_wh01_Space = new PdfPCell(wh01_Space);
                            PdfPCell cell_wh02_Address1 = new PdfPCell(wh02_Address1);
                            // Each withholding line spans 2 + 4 + 3 = 9 columns. The two-column
                            // blank cell indents it under the code column, and the full span keeps
                            // the following lines aligned.
                            cell_wh01_Space.Colspan = 2;
                            cell_wh02_Address1.Colspan = 4;
                            cell_wh01_Space.Border = 0;
                            cell_wh02_Address1.Border = 0;

                            Paragraph wh15_TaxId = new Paragraph("TAX ID. : " + strTaxId, fontN);
                            PdfPCell cell_wh15_TaxId = new PdfPCell(wh15_TaxId);
                            cell_wh15_TaxId.Colspan = 3;
                            cell_wh15_TaxId.HorizontalAlignment = 0;
                            cell_wh15_TaxId.VerticalAlignment = 4;
                            cell_wh15_TaxId.Border = 0;

                            table.AddCell(cell_wh01_Space);
                            table.AddCell(cell_wh02_Address1);
                            table.AddCell(cell_wh15_TaxId);

                            Paragraph wh03_Space = new Paragraph("", fontN);
                            Paragraph wh04_Address1 = new Paragraph("Address 2 : " + strBenAddress2, fontN);

                            PdfPCell cell_wh03_Space = new PdfPCell(wh03_Space);
                            PdfPCell cell_wh04_Address1 = new PdfPCell(wh04_Address1);
                            cell_wh03_Space.Colspan = 2;
                            cell_wh04_Address1.Colspan = 4;
                            cell_wh03_Space.Border = 0;
                            cell_wh04_Address1.Border = 0;

                            Paragraph wh16_TaxType = new Paragraph("TAX Type : " + strTaxType, fontN);
                            PdfPCell cell_wh16_TaxType = new PdfPCell(wh16_TaxType);
                            cell_wh16_TaxType.Colspan = 3;
                            cell_wh16_TaxType.HorizontalAlignment = 0;
                            cell_wh16_TaxType.VerticalAlignment = 4;
                            cell_wh16_TaxType.Border = 0;

                            table.AddCell(cell_wh03_Space);
                            table.AddCell(cell_wh04_Address1);
                            table.AddCell(cell_wh16_TaxType);

                            Paragraph wh05_Space = new Paragraph("", fontN);
                            Paragraph wh06_Address1 = new Paragraph("Address 3 : " + strBenAddress3, fontN);

                            PdfPCell cell_wh05_Space = new PdfPCell(wh05_Space);
                            PdfPCell cell_wh06_Address1 = new PdfPCell(wh06_Address1);
                            cell_wh05_Space.Colspan = 2;
                            cell_wh06_Address1.Colspan = 4;
                            cell_wh05_Space.Border = 0;
                            cell_wh06_Address1.Border = 0;

                            // A blank three-column cell completes the third address line to nine
                            // columns.
                            Paragraph wh17_TaxType2 = new Paragraph("", fontN); 
                            PdfPCell cell_wh17_TaxType2 = new PdfPCell(wh17_TaxType2);
                            cell_wh17_TaxType2.Colspan = 3;
                            cell_wh17_TaxType2.HorizontalAlignment = 0;
                            cell_wh17_TaxType2.VerticalAlignment = 4;
                            cell_wh17_TaxType2.Border = 0;

                            table.AddCell(cell_wh05_Space);
                            table.AddCell(cell_wh06_Address1);
                            table.AddCell(cell_wh17_TaxType2);


                            Paragraph wh07_Space = new Paragraph("", fontN);

                            PdfPCell cell_wh07_Space = new PdfPCell(wh07_Space);
                            cell_wh07_Space.Colspan = 2;
                            cell_wh07_Space.Border = 0;


                            // Sequence number passed through ClassCommon.FillZeroLeft with 6,
                            // followed by the running number as stored.
                            Paragraph wh18_Seq = new Paragraph("Seq. No. : " + ClassCommon.FillZeroLeft(6, strWHTSeqNo) + "   Running No. : " + strWHTRunNo, fontN);
                            PdfPCell cell_wh18_Seq = new PdfPCell(wh18_Seq);
                            cell_wh18_Seq.HorizontalAlignment = 0;
                            cell_wh18_Seq.VerticalAlignment = 4;
                            cell_wh18_Seq.Border = 0;
                            cell_wh18_Seq.Colspan = 4;

                            // This is the row's stored WhtTotalAmount, not a sum of the detail
                            // lines written below.
                            Paragraph wh09_Txt03 = new Paragraph("Total WHT. Amt. : " + decWhtTotalAmount.ToString("#,##0.#0"), fontN);
                            PdfPCell cell_wh09_Txt03 = new PdfPCell(wh09_Txt03);
                            cell_wh09_Txt03.Colspan = 3;
                            cell_wh09_Txt03.HorizontalAlignment = 0;
                            cell_wh09_Txt03.VerticalAlignment = 4;
                            cell_wh09_Txt03.Border = 0;

                            table.AddCell(cell_wh07_Space);
                            table.AddCell(cell_wh18_Seq);
                            table.AddCell(cell_wh09_Txt03);

                            blPAYWHT myclsBlPAYWHT = new blPAYWHT();
                            DataTable dtblPAYWHT = new DataTable();
                            dtblPAYWHT.Clear();
                            // Withholding detail rows are fetched by the transaction number
                            // Set_DataRow_PDF read. Zero rows writes only the summary lines above.
                            dtblPAYWHT = myclsBlPAYWHT.SelectByIxTxnNo(intTxnNo);
                            
                            if (dtblPAYWHT.Rows.Count > 0)
                            {
                                // One line per detail row. A null column leaves its value at 0 or
                                // "" instead of failing the conversion.
                                for (int myIdxWhtDetails = 0; myIdxWhtDetails < dtblPAYWHT.Rows.Count; myIdxWhtDetails++)
                                {
                                    decimal myWhtAmount = 0;

                                    string myPymtWHTDescRate = "";
                                    string myPymtWHTDescComment = "";
                                    decimal myDecimalDeductRate = 0;
                                    decimal myWhtBaseAmount = 0;
                                    Int64 myWhtNo = 0;
                                    Int64 myWhtTxnNo = 0;

                                    DataRow dr2;
                                    dr2 = dtblPAYWHT.Rows[myIdxWhtDetails];
                                    if (dr2["WhtNo"] != DBNull.Value) { myWhtNo = Convert.ToInt64(dr2["WhtNo"].ToString()); }
                                    if (dr2["TxnNo"] != DBNull.Value) { myWhtTxnNo = Convert.ToInt64(dr2["TxnNo"].ToString()); }
                                    myWhtAmount = 0;
                                    if (dr2["WhtAmount"] != DBNull.Value) { myWhtAmount = Convert.ToDecimal(dr2["WhtAmount"].ToString()); }
                                    myPymtWHTDescRate = "";
                                    if (dr2["WhtIncomeType"] != DBNull.Value) { myPymtWHTDescRate = dr2["WhtIncomeType"].ToString(); }
                                    myPymtWHTDescComment = "";
                                    if (dr2["WhtIncomeDesc"] != DBNull.Value) { myPymtWHTDescComment = dr2["WhtIncomeDesc"].ToString(); }
                                    myDecimalDeductRate = 0;
                                    if (dr2["WhtDeductRate"] != DBNull.Value) { myDecimalDeductRate = Convert.ToDecimal(dr2["WhtDeductRate"].ToString()); }
                                    myWhtBaseAmount = 0;
                                    if (dr2["WhtBaseAmount"] != DBNull.Value) { myWhtBaseAmount = Convert.ToDecimal(dr2["WhtBaseAmount"].ToString()); }

                                    Paragraph wh11_Space = new Paragraph("", fontN);
                                    // The rate uses "#,##0.##", so 3 prints "3%" and 1.5 prints
                                    // "1.5%". The income description follows the rate on the same
                                    // line.
                                    Paragraph wh12_DecimalDeductRate = new Paragraph("Rate Type : " + myPymtWHTDescRate + "   Rate : " + myDecimalDeductRate.ToString("#,##0.##") + "%     " + myPymtWHTDescComment, fontN);
                                    Paragraph wh13_WhtBaseAmount = new Paragraph("Base Amt. : " + myWhtBaseAmount.ToString("#,##0.#0"), fontN);
                                    Paragraph wh14_WhtAmount = new Paragraph("WHT. Amt. : " + myWhtAmount.ToString("#,##0.#0"), fontN);

                                    PdfPCell cell_wh11_Space = new PdfPCell(wh11_Space);
                                    PdfPCell cell_wh12_DecimalDeductRate = new PdfPCell(wh12_DecimalDeductRate);
                                    PdfPCell cell_wh13_WhtBaseAmount = new PdfPCell(wh13_WhtBaseAmount);
                                    PdfPCell cell_wh14_WhtAmount = new PdfPCell(wh14_WhtAmount);

                                    // Spans 2 + 2 + 2 + 3 = 9, so each detail row fills one table
                                    // line exactly.
                                    cell_wh11_Space.Colspan = 2;
                                    cell_wh12_DecimalDeductRate.Colspan = 2;
                                    cell_wh13_WhtBaseAmount.Colspan = 2;
                                    cell_wh14_WhtAmount.Colspan = 3;

                                    cell_wh11_Space.Border = 0;
                                    cell_wh12_DecimalDeductRate.Border = 0;
                                    cell_wh13_WhtBaseAmount.Border = 0;
                                    cell_wh14_WhtAmount.Border = 0;
                                    
                                    cell_wh11_Space.HorizontalAlignment = 0;
                                    cell_wh12_DecimalDeductRate.HorizontalAlignment = 0;
                                    cell_wh13_WhtBaseAmount.HorizontalAlignment = 0;
                                    cell_wh14_WhtAmount.HorizontalAlignment = 0;

                                    cell_wh11_Space.VerticalAlignment = 4;
                                    cell_wh12_DecimalDeductRate.VerticalAlignment = 4;
                                    cell_wh13_WhtBaseAmount.VerticalAlignment = 4;
                                    cell_wh14_WhtAmount.VerticalAlignment = 4;

                                    table.AddCell(cell_wh11_Space);
                                    table.AddCell(cell_wh12_DecimalDeductRate);
                                    table.AddCell(cell_wh13_WhtBaseAmount);
                                    table.AddCell(cell_wh14_WhtAmount);
                                }
                            }

                        }
                    }
                    // A one-space paragraph spanning all nine columns gives a blank line between
                    // the last payment and the totals.
                    Paragraph end5_Space = new Paragraph(" ", fontN);
                    PdfPCell cell_end5_Space = new PdfPCell(end5_Space);
                    cell_end5_Space.Colspan = 9;
                    cell_end5_Space.Border = 0;
                    cell_end5_Space.HorizontalAlignment = 0;
                    cell_end5_Space.VerticalAlignment = 4;

                    table.AddCell(cell_end5_Space);

                    // Labels span seven columns and are right-aligned against the value, which
                    // takes the last two columns. Vertical code 5 is middle alignment.
                    Paragraph end6_Amount = new Paragraph("Total Transaction :", FontB);
                    PdfPCell cell_end6_Amount = new PdfPCell(end6_Amount);
                    cell_end6_Amount.Colspan = 7;
                    cell_end6_Amount.Border = 0;
                    cell_end6_Amount.HorizontalAlignment = 2;
                    cell_end6_Amount.VerticalAlignment = 5;
                    table.AddCell(cell_end6_Amount);
                    // Transaction count is the number of batch rows, not counting the withholding
                    // lines. 1234 rows prints "1,234".
                    Paragraph end61_Amt = new Paragraph(AllMember.Rows.Count.ToString("#,##0"), FontB);
                    PdfPCell cell_end61_Amt = new PdfPCell(end61_Amt);
                    cell_end61_Amt.Colspan = 2;
                    // Border code 2 draws only the bottom edge, underlining each total.
                    cell_end61_Amt.Border = 2;
                    cell_end61_Amt.HorizontalAlignment = 2;
                    cell_end61_Amt.VerticalAlignment = 4;
                    table.AddCell(cell_end61_Amt);
                    Paragraph end7_Amount = new Paragraph("Total Amount :", FontB);
                    PdfPCell cell_end7_Amount = new PdfPCell(end7_Amount);
                    cell_end7_Amount.Colspan = 7;
                    cell_end7_Amount.Border = 0;
                    cell_end7_Amount.HorizontalAlignment = 2;
                    cell_end7_Amount.VerticalAlignment = 5;
                    table.AddCell(cell_end7_Amount);
                    Paragraph end8_Amount = new Paragraph(rpt_Amt.ToString("#,##0.#0"), FontB);
                    PdfPCell cell_end8_Amount = new PdfPCell(end8_Amount);
                    cell_end8_Amount.Colspan = 2;
                    cell_end8_Amount.Border = 2;
                    cell_end8_Amount.HorizontalAlignment = 2;
                    cell_end8_Amount.VerticalAlignment = 4;
                    table.AddCell(cell_end8_Amount);

                    // The table is added as one element, and iText splits it across pages. Each
                    // page break fires OnEndPage and OnStartPage for the header, logo and footer.
                    document.Add(table);
                }
                // The document is closed before the writer and the stream so the file is complete.
                // Only then is it opened with its associated program, through xdg-open: Mono's
                // Process.Start of a document path fails with "Access denied" on Linux.
                document.Close();
                pdfwriter.Close();
                fs.Close();

                // The path is wrapped in double quotes so a path with spaces reaches xdg-open as
                // one argument.
                System.Diagnostics.Process.Start("xdg-open", "\"" + PDFpath + "\"");
            }
            catch (Exception ex)
            {
                // Any failure is passed on to the caller after the finally block runs.
                throw ex;
            }
            finally
            {
                // The document is closed a second time on every path. Any exception from this
                // close is discarded, so it cannot replace an exception already being passed on.
                try
                {
                    document.Close();
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Page-event handler attached to the writer. It draws everything that repeats on each
        /// page, while doGeneratePDF supplies only the table body.
        /// </summary>
        public class ITextEvents : PdfPageEventHelper
        {

            #region Fields
            private string _header;
            #endregion

            #region Properties
            public string Header
            {
                get { return _header; }
                set { _header = value; }
            }
            #endregion

            #region Overridden Methods
            /// <summary>
            /// Set in OnOpenDocument and used by OnEndPage. They stay null if OnOpenDocument fails
            /// before assigning them.
            /// </summary>
            PdfContentByte cb;
            PdfTemplate headerTemplate;
            PdfTemplate footerTemplate;
            /// <summary>
            /// Loaded first with CP1252 in OnOpenDocument, then replaced by an IDENTITY_H font on
            /// every OnEndPage call, which is the font actually used for the header text.
            /// </summary>
            private BaseFont bf;
            private DateTime PrintTime = DateTime.Now;

            /// <summary>
            /// Runs once when the document opens. Of the errors raised here, only DocumentException
            /// and IOException are caught, and their message goes no further than a local variable.
            /// </summary>
            public override void OnOpenDocument(PdfWriter writer, Document document)
            {
                try
                {
                    PrintTime = DateTime.Now;

                    string winPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "micross.ttf");
                    // CP1252 encoding limits this font to Western characters.
                    bf = BaseFont.CreateFont(winPath, BaseFont.CP1252, false);
                    Font normalBlack = new Font(bf, 8, Font.NORMAL);

                    // The header templates are drawn on the writer's direct content, which lies
                    // over the page body.
                    cb = writer.DirectContent;
                    headerTemplate = cb.CreateTemplate(100, 100);
                    footerTemplate = cb.CreateTemplate(50, 50);
                }
                catch (DocumentException de)
                {
                    string ss = de.Message;
                }
                catch (System.IO.IOException ioe)
                {
                    string ss = ioe.Message;
                }
            }

            /// <summary>
            /// Runs as each page begins. It places the logo in the top-right corner.
            /// </summary>
            public override void OnStartPage(PdfWriter writer, Document document)
            {
                base.OnStartPage(writer, document);
                // Watermark.................................................

                Image img = null;
                try
                {
                    // First choice is the image bytes held by frmMain.rawData. If reading them
                    // throws, a JPEG file in the current directory is tried. If both fail, the
                    // page gets no logo.
                    img = iTextSharp.text.Image.GetInstance(frmMain.rawData);
                }
                catch
                {
                    try
                    {
                        img = iTextSharp.text.Image.GetInstance(System.IO.File.ReadAllBytes(@".\SCB.jpg"));
                    }
                    catch { img = null; }
                }

                if (img != null)
                {
                    // ScaleToFit keeps the aspect ratio within 45 x 45 points. On A4 the image
                    // sits at x = 525, y = 794, with a black box border.
                    img.ScaleToFit(45f, 45f);
                    img.Border = iTextSharp.text.Rectangle.BOX;
                    img.BorderColor = iTextSharp.text.BaseColor.Black;
                    img.SetAbsolutePosition(document.PageSize.Width - 70f, document.PageSize.Height - 48f);
                    document.Add(img);
                }
            }

            /// <summary>
            /// Write the header and footer on the page before it is saved
            /// </summary>
            /// <param name="writer"></param>
            /// <param name="document"></param>
            public override void OnEndPage(PdfWriter writer, Document document)
            {
                base.OnEndPage(writer, document);
                Font FontHeader = new Font(Font.HELVETICA, 12, Font.NORMAL, BaseColor.Black);
                Font FontHeader2 = new Font(Font.HELVETICA, 12, Font.BOLD, BaseColor.Black);
                Phrase phrase1 = new Phrase(strCOMcode, FontHeader);

                string winPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "micross.ttf");
                // Rebuilt on each page with IDENTITY_H, so text drawn below, including the company
                // name, can use any glyph in the font.
                bf = BaseFont.CreateFont(winPath, BaseFont.IDENTITY_H, false);
                Font fontN = new Font(bf, 7, Font.NORMAL);

                // Column-heading row drawn at a fixed position on every page. Its widths are close
                // to the body table's but differ in the second and eighth columns.
                PdfPTable tableDetailsHeader1 = new PdfPTable(9);
                Paragraph d01Cell01HeaderNo = new Paragraph("No.", fontN);
                Paragraph d01Cell02HeaderPNCode = new Paragraph("Code", fontN);
                Paragraph d01Cell03HeaderBeneficiary = new Paragraph("Beneficiary", fontN);
                Paragraph d01Cell04HeaderInstruction = new Paragraph("Payment Instruction", fontN);
                Paragraph d01Cell05HeaderMode = new Paragraph("Mode", fontN);
                Paragraph d01Cell06HeaderPVNo = new Paragraph("PV No.", fontN);
                Paragraph d01Cell07HeaderService = new Paragraph("Service", fontN);
                Paragraph d01Cell08HeaderCharge = new Paragraph("Charge", fontN);
                Paragraph d01Cell09HeaderAmount = new Paragraph("Amount", fontN);
                PdfPCell d01Cell01HeaderNo_pdf = new PdfPCell(d01Cell01HeaderNo);
                PdfPCell d01Cell02HeaderPNCode_pdf = new PdfPCell(d01Cell02HeaderPNCode);
                PdfPCell d01Cell03HeaderBeneficiary_pdf = new PdfPCell(d01Cell03HeaderBeneficiary);
                PdfPCell d01Cell04HeaderInstruction_pdf = new PdfPCell(d01Cell04HeaderInstruction);
                PdfPCell d01Cell05HeaderMode_pdf = new PdfPCell(d01Cell05HeaderMode);
                PdfPCell d01Cell06HeaderPVNo_pdf = new PdfPCell(d01Cell06HeaderPVNo);
                PdfPCell d01Cell07HeaderService_pdf = new PdfPCell(d01Cell07HeaderService);
                PdfPCell d01Cell08HeaderCharge_pdf = new PdfPCell(d01Cell08HeaderCharge);
                PdfPCell d01Cell09HeaderAmount_pdf = new PdfPCell(d01Cell09HeaderAmount);
                
                d01Cell01HeaderNo_pdf.HorizontalAlignment = 0;
                d01Cell02HeaderPNCode_pdf.HorizontalAlignment = 1;
                d01Cell03HeaderBeneficiary_pdf.HorizontalAlignment = 1;
                d01Cell04HeaderInstruction_pdf.HorizontalAlignment = 1;
                d01Cell05HeaderMode_pdf.HorizontalAlignment = 1;
                d01Cell06HeaderPVNo_pdf.HorizontalAlignment = 1;
                d01Cell07HeaderService_pdf.HorizontalAlignment = 1;
                d01Cell08HeaderCharge_pdf.HorizontalAlignment = 1;
                d01Cell09HeaderAmount_pdf.HorizontalAlignment = 1;

                d01Cell01HeaderNo_pdf.VerticalAlignment = 5;
                d01Cell02HeaderPNCode_pdf.VerticalAlignment = 5;
                d01Cell03HeaderBeneficiary_pdf.VerticalAlignment = 5;
                d01Cell04HeaderInstruction_pdf.VerticalAlignment = 5;
                d01Cell05HeaderMode_pdf.VerticalAlignment = 5;
                d01Cell06HeaderPVNo_pdf.VerticalAlignment = 5;
                d01Cell07HeaderService_pdf.VerticalAlignment = 5;
                d01Cell08HeaderCharge_pdf.VerticalAlignment = 5;
                d01Cell09HeaderAmount_pdf.VerticalAlignment = 5;

                d01Cell01HeaderNo_pdf.Border = 0;
                d01Cell02HeaderPNCode_pdf.Border = 0;
                d01Cell03HeaderBeneficiary_pdf.Border = 0;
                d01Cell04HeaderInstruction_pdf.Border = 0;
                d01Cell05HeaderMode_pdf.Border = 0;
                d01Cell06HeaderPVNo_pdf.Border = 0;
                d01Cell07HeaderService_pdf.Border = 0;
                d01Cell08HeaderCharge_pdf.Border = 0;
                d01Cell09HeaderAmount_pdf.Border = 0;


                tableDetailsHeader1.AddCell(d01Cell01HeaderNo_pdf);
                tableDetailsHeader1.AddCell(d01Cell02HeaderPNCode_pdf);
                tableDetailsHeader1.AddCell(d01Cell03HeaderBeneficiary_pdf);
                tableDetailsHeader1.AddCell(d01Cell04HeaderInstruction_pdf);
                tableDetailsHeader1.AddCell(d01Cell05HeaderMode_pdf);
                tableDetailsHeader1.AddCell(d01Cell06HeaderPVNo_pdf);
                tableDetailsHeader1.AddCell(d01Cell07HeaderService_pdf);
                tableDetailsHeader1.AddCell(d01Cell08HeaderCharge_pdf);
                tableDetailsHeader1.AddCell(d01Cell09HeaderAmount_pdf);



                // Uses the writer's current page number, so the first page reads "Page 1".
                string text = "Page " + writer.PageNumber.ToString("#,##0");

                cb.BeginText();
                cb.SetFontAndSize(bf, 10);
                // GetRight(550) on A4 is 595 - 550 = 45 points from the left edge, and GetTop(15)
                // is 842 - 15 = 827. The next two lines step down 15 points each, to 812 and 797.
                cb.SetTextMatrix(document.PageSize.GetRight(550), document.PageSize.GetTop(15));
                cb.ShowText("Corp. ID : " + strCOMcode );
                cb.EndText();

                cb.BeginText();
                cb.SetFontAndSize(bf, 10);
                cb.SetTextMatrix(document.PageSize.GetRight(550), document.PageSize.GetTop(30));
                cb.ShowText("Corp. Acc. : " + strCOMAccountNo + "   " + strCOMAccountName);
                cb.EndText();

                cb.BeginText();
                cb.SetFontAndSize(bf, 10);
                cb.SetTextMatrix(document.PageSize.GetRight(550), document.PageSize.GetTop(45));
                cb.ShowText("Value Date : " + strValueDate);
                cb.EndText();

                float widthHeader = bf.GetWidthPoint(text, 10);
                // The header template is placed to the right of the header lines, shifted by the
                // width of the page-number text at 10 points.
                cb.AddTemplate(headerTemplate, document.PageSize.GetRight(550) + widthHeader, document.PageSize.GetTop(45));

                cb.BeginText();
                cb.SetFontAndSize(bf, 7);
                // Page number at 7 points, at x = 595 - 70 = 525 and y = 20, below the footer rule
                // at 30.
                cb.SetTextMatrix(document.PageSize.GetRight(70), document.PageSize.GetBottom(20));
                cb.ShowText(text);
                cb.EndText();

                float widthFooter = bf.GetWidthPoint(text, 12);
                cb.AddTemplate(footerTemplate, document.PageSize.GetRight(70)  + widthFooter, document.PageSize.GetBottom(20));

                // 595 - 50 = 545 points, the same width the body table gets between its margins,
                // so headings and body columns line up.
                tableDetailsHeader1.TotalWidth = document.PageSize.Width - 50;
                tableDetailsHeader1.WidthPercentage = 100;
                tableDetailsHeader1.HorizontalAlignment = Element.ALIGN_CENTER;

                tableDetailsHeader1.SetWidths(new float[] { 3f, 4f, 13f, 13f, 3f, 6f, 3f, 3f, 6f });

                // WriteSelectedRows draws the heading row with its top-left at x = 30, y = 842 -
                // 50 = 792, outside the document flow, so it never shifts the body.
                tableDetailsHeader1.WriteSelectedRows(0, -1, 30, document.PageSize.Height - 50, writer.DirectContent);

                // Rules above and below the heading row, at y = 792 and 13 points lower at 779.
                // They run from x = 30 to 20 points short of the right edge.
                cb.MoveTo(30, document.PageSize.Height - 50);
                cb.LineTo(document.PageSize.Width - 20, document.PageSize.Height - 50);
                cb.Stroke();
                cb.MoveTo(30, document.PageSize.Height - 50 - 13);
                cb.LineTo(document.PageSize.Width - 20, document.PageSize.Height - 50 - 13);
                cb.Stroke();

                // Footer rule at y = 30, the same height as the document's bottom margin.
                cb.MoveTo(30, document.PageSize.GetBottom(30));
                cb.LineTo(document.PageSize.Width - 20, document.PageSize.GetBottom(30));
                cb.Stroke();
            }

            /// <summary>
            /// Adds nothing beyond the base class behaviour.
            /// </summary>
            public override void OnCloseDocument(PdfWriter writer, Document document)
            {
                base.OnCloseDocument(writer, document);
            }
            #endregion
        }

        /// <summary>
        /// Loads one batch row into the static per-transaction fields. Each column is read by name,
        /// so the row must contain every column listed. A missing column makes the DataRow indexer
        /// throw.
        /// </summary>
        private static void Set_DataRow_PDF(DataRow dr)
        {

            // Every field is cleared first, so a null column in this row leaves an empty value
            // rather than the previous row's value.
            intTxnNo = 0;
            intBatchNo = 0;
            strProductCode = "";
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

            // Numeric columns go through ToString and Convert, so a value that does not parse
            // makes the whole report fail.
            if (dr["TxnNo"] != DBNull.Value) { intTxnNo = Convert.ToInt64(dr["TxnNo"].ToString()); }
            if (dr["BatchNo"] != DBNull.Value) { intBatchNo = Convert.ToInt64(dr["BatchNo"].ToString()); }
            if (dr["ProductCode"] != DBNull.Value){ strProductCode = dr["ProductCode"].ToString();}
            if (dr["PNcode"] != DBNull.Value){ strPNcode = dr["PNcode"].ToString();}
            if (dr["PNtax"] != DBNull.Value){ strTaxId = dr["PNtax"].ToString();}
            if ( dr["PNtax_type"] != DBNull.Value){ strTaxType = dr["PNtax_type"].ToString();}
            if (  dr["PNname_th"] != DBNull.Value){ strThaiName = dr["PNname_th"].ToString();}
            if ( dr["PNname_en"] != DBNull.Value){ strEngName = dr["PNname_en"].ToString();}
            if ( dr["PNaddress1"] != DBNull.Value){ strBenAddress1 = dr["PNaddress1"].ToString();}
            if ( dr["PNaddress2"] != DBNull.Value){ strBenAddress2 = dr["PNaddress2"].ToString();}
            if ( dr["PNaddress3"] != DBNull.Value){ strBenAddress3 = dr["PNaddress3"].ToString();}
            if ( dr["AltWhtName"] != DBNull.Value){ strAltName = dr["AltWhtName"].ToString();}
            if ( dr["AltWhtaddress1"] != DBNull.Value){ strAltAddress1 = dr["AltWhtaddress1"].ToString();}
            if ( dr["AltWhtaddress2"] != DBNull.Value){ strAltAddress2 = dr["AltWhtaddress2"].ToString();}
            if ( dr["AltWhtaddress3"] != DBNull.Value){ strAltAddress3 = dr["AltWhtaddress3"].ToString();}
            if ( dr["PNemail"] != DBNull.Value){ strEmail = dr["PNemail"].ToString();}
            if ( dr["PNfax"] != DBNull.Value){ strFax = dr["PNfax"].ToString();}
            if ( dr["PNmobile"] != DBNull.Value){ strMobile = dr["PNmobile"].ToString();}
            if ( dr["PNadvice"] != DBNull.Value){ strAdvice = dr["PNadvice"].ToString();}
            if ( dr["PNbank"] != DBNull.Value){ strBankCode = dr["PNbank"].ToString();}
            if ( dr["PNacc"] != DBNull.Value){ strAccountNo = dr["PNacc"].ToString();}
            // Any charge value other than B is printed as "C". For example, "X" becomes "C", while
            // " b " passes the trimmed upper-case test and is kept as " b ". A null column leaves
            // the charge empty.
            if ( dr["PNcharge"] != DBNull.Value){ strCharge = dr["PNcharge"].ToString(); if (strCharge.Trim().ToUpper() != "B") { strCharge = "C"; } }
            if ( dr["PNlocation"] != DBNull.Value){ strLocation = dr["PNlocation"].ToString();}
            if ( dr["PNdelivery"] != DBNull.Value){ strDelivery = dr["PNdelivery"].ToString();}
            if ( dr["PNexchangeDocs"] != DBNull.Value){ strExchange = dr["PNexchangeDocs"].ToString();}
            if ( dr["CrtPresent"] != DBNull.Value){ strCrtPresent = dr["CrtPresent"].ToString();}
            if ( dr["InvPresent"] != DBNull.Value){ strInvPresent = dr["InvPresent"].ToString();}
            if ( dr["WhtPresent"] != DBNull.Value){ strWhtPresent = dr["WhtPresent"].ToString();}
            if ( dr["PayAmount"] != DBNull.Value){ decPayAmount = Convert.ToDecimal(dr["PayAmount"].ToString());}
            // Counts are converted to Int16, so a value above 32767 throws an OverflowException.
            if ( dr["WhtTotal"] != DBNull.Value){ intWhtTotal = Convert.ToInt16(dr["WhtTotal"].ToString());}
            if ( dr["WhtTotalAmount"] != DBNull.Value){ decWhtTotalAmount = Convert.ToDecimal(dr["WhtTotalAmount"].ToString());}
            if ( dr["InvTotal"] != DBNull.Value){ intInvTotal = Convert.ToInt16(dr["InvTotal"].ToString());}
            if ( dr["InvTotalAmount"] != DBNull.Value){ decInvTotalAmount = Convert.ToDecimal(dr["InvTotalAmount"].ToString());}
            if ( dr["CustRef"] != DBNull.Value){ strCustRef = dr["CustRef"].ToString();}
            if ( dr["CustRemark"] != DBNull.Value){ strCustRemark = dr["CustRemark"].ToString();}
       
            if ( dr["PaymentTypeCode"] != DBNull.Value){ strPaymentTypeCode = dr["PaymentTypeCode"].ToString();}
            if ( dr["ServicesType"] != DBNull.Value){ strServicesType = dr["ServicesType"].ToString();}
            if ( dr["WHTRunNo"] != DBNull.Value){ strWHTRunNo = dr["WHTRunNo"].ToString();}
            if ( dr["WHTSeqNo"] != DBNull.Value){ strWHTSeqNo = dr["WHTSeqNo"].ToString();}
            if ( dr["WHTSignatory"] != DBNull.Value){ strWHTSignatory = dr["WHTSignatory"].ToString();}
            if ( dr["WHTPayType"] != DBNull.Value){ strWHTPayType = dr["WHTPayType"].ToString();}
            if ( dr["WHTRemark"] != DBNull.Value){ strWHTRemark = dr["WHTRemark"].ToString();}
            // The date is parsed from its string form with the current culture's rules.
            if (dr["WHTDeductDate"] != DBNull.Value) { dteWHTDeductDate = Convert.ToDateTime(dr["WHTDeductDate"].ToString()); }
            if (dr["Remark"] != DBNull.Value) { strRemark = dr["Remark"].ToString();}
        }

    }
}
