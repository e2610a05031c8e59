/*
 * Reads a fixed-width payment text file on a BackgroundWorker into the TXN, WHT and INV tables of
 * dsSource, reporting file and line progress through WinForms controls the caller supplies. The
 * caller sets SourceFile, strExtension, strEncodingRead, Key1 and Key2, then starts bgwork; DoWork
 * calls ReadFILE, which counts the lines and, for a PAYMENT .txt file, hands the file to ReadPs1.
 * ReadPs1 walks the lines by their three-character record type, carrying batch and payment fields
 * from line to line until a beneficiary line completes a TXN row, which later withholding and
 * invoice lines point to through its ID. Errors pile up in strError and clear bolDone, and the
 * completion handler reads both to enable SAVE or show the error list.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;

namespace EldaNex
{
	/// <summary>
	/// Each instance owns one dsSource and one worker. The tables are never cleared here, so a
	/// second read on the same instance adds to whatever the first one left.
	/// </summary>
	class ClassRead2S1
	{
		private CultureInfo culture = new CultureInfo("en-US");
		/// <summary>
		/// Holds the output tables TXN, WHT and INV. Each table is created on first use, keyed on
		/// an ID column.
		/// </summary>
		public DataSet dsSource = new DataSet("DataSetName");
		/// <summary>
		/// Numerator and denominator pairs set the Minimum and Maximum of the file and row progress
		/// bars. ReadFILE and ReadPs1 set the numerators to 0 and the denominators to the file
		/// count and line count.
		/// </summary>
		public int numeratorFILE;
		public int denominatorFILE;
		public int numeratorROW;
		public int denominatorROW;
		/// <summary>
		/// Chooses the reader, compared without regard to case. Only VENDOR and PAYMENT start
		/// ReadFILE, and only PAYMENT goes on to parse rows.
		/// </summary>
		public string strExtension = "";
		/// <summary>
		/// Gets the last backslash-separated segment of SourceFile and is shown in the row progress
		/// label.
		/// </summary>
		public string strFileName = "";
		public string SourceFile;
		public string strTableName = "";
		public string dataSource = "";
		private DateTime startTime = DateTime.Now, endTime = DateTime.Now;
		public bool bolDone;
		/// <summary>
		/// DoWork, ProgressChanged and RunWorkerCompleted are wired in the constructor.
		/// ProgressChanged is raised on the thread that started the worker.
		/// </summary>
		public BackgroundWorker bgwork = new BackgroundWorker();
		/// <summary>
		/// These controls receive BeginInvoke calls. BeginInvoke needs a control whose window
		/// handle exists, so the caller should put controls that are shown on a form into these
		/// fields before starting bgwork.
		/// </summary>
		public ProgressBar senderProgressBarFile = new ProgressBar();
		public ProgressBar senderProgressBarRow = new ProgressBar();
		public Label senderCountFile = new Label();
		public Label senderCountRow = new Label();
		public Label senderTimeSpanFile = new Label();
		public Label senderTimeSpanRow = new Label();
		public Button senderOK = new Button();
		public Button senderCancel = new Button();
		/// <summary>
		/// Set to READFILE or READROW just before each ReportProgress call, so the progress handler
		/// knows which bar and label to update.
		/// </summary>
		public string Action = "";
		/// <summary>
		/// Holds one line per failed input line. The first entry is preceded by the file path. The
		/// completion handler shows it when bolDone is false.
		/// </summary>
		private string strError = "";
		private string _Key1;
		/// <summary>
		/// ReadPs1 converts it with Convert.ToInt64 into the BatchNo column of every TXN row. A
		/// value that is not numeric fails the whole read.
		/// </summary>
		public string Key1
		{
			get { return _Key1; }
			set { _Key1 = value; }
		}
		private string _Key2;
		/// <summary>
		/// Passed to the account-level partner lookup and to every ClassCommon.SetProductCode call.
		/// </summary>
		public string Key2
		{
			get { return _Key2; }
			set { _Key2 = value; }
		}
		/// <summary>
		/// Encoding name for both readers: ascii, unicode, utf32, utf7 or utf8 in any case, or any
		/// name Encoding.GetEncoding accepts, with Encoding.Default used when that lookup fails.
		/// </summary>
		public string strEncodingRead = "";

		/// <summary>
		/// Disables both buttons until a read completes and enables progress reports, without which
		/// ReportProgress would throw.
		/// </summary>
		public ClassRead2S1()
		{
			senderOK.Enabled = false;
			senderCancel.Enabled = false;
			numeratorFILE = 0;
			denominatorFILE = 100;
			numeratorROW = 0;
			denominatorROW = 100;
			bgwork.WorkerReportsProgress = true;
			bgwork.DoWork += new DoWorkEventHandler(bgwork_DoWork);
			bgwork.ProgressChanged += new ProgressChangedEventHandler(bgwork_ProgressChanged);
			bgwork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwork_RunWorkerCompleted);
		}
		/// <summary>
		/// Sets the buttons once the worker has finished. It decides only from bolDone and the
		/// tables, not from e.Error, so a rethrown exception still arrives here with bolDone
		/// already false.
		/// </summary>
		private void bgwork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			Thread.Sleep(10);
			if (bolDone)
			{
				senderOK.Enabled = false;
				senderCancel.Enabled = true;
				senderCancel.Text = "Close";
				// Close is always offered. SAVE is enabled only when a TXN table was created
				// during the read.
				if (this.dsSource.Tables.Contains("TXN"))
				{
					// Count is never negative, so SAVE is enabled whenever TXN exists, even when
					// every transaction was skipped and the table is empty.
					if (this.dsSource.Tables["TXN"].Rows.Count >= 0)
					{
						senderOK.Text = "SAVE";
						senderOK.Enabled = true;
						senderCancel.Enabled = true;
					}
				}
				else
				{
					senderOK.Enabled = false;
					senderCancel.Enabled = true;
					senderCancel.Text = "Close";
				}
			}
			else
			{
				// Failure path: a short message box first, then frmMessage listing each line error
				// gathered in strError.
				senderOK.Enabled = false;
				senderCancel.Enabled = true;
				MessageBox.Show("Invalid Data", "Read File", MessageBoxButtons.OK, MessageBoxIcon.Error);
				frmMessage frmMsg = new frmMessage();
				frmMsg.strTitle = "Invalid Data";
				frmMsg.strMessages = strError;
				frmMsg.ShowDialog();
			}
		}
		/// <summary>
		/// Runs on the UI thread. Values like Action and the numerators are read when the handler
		/// runs, not when ReportProgress was called, so the display follows whatever the worker has
		/// set by then.
		/// </summary>
		private void bgwork_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			endTime = DateTime.Now;

			senderOK.Enabled = false;
			senderCancel.Enabled = false;
			if (Action == "READFILE")
			{
				senderProgressBarFile.BeginInvoke(new Action(() =>
				{
					// Once the bar is at its maximum, it is reset to Value 0 and Maximum
					// denominatorFILE only when numeratorFILE is 0. Otherwise it is held at the
					// maximum.
					if (senderProgressBarFile.Value == senderProgressBarFile.Maximum)
					{
						if (numeratorFILE == 0)
						{
							senderProgressBarFile.Value = numeratorFILE;
							senderProgressBarFile.Maximum = denominatorFILE;
						}
						else
						{
							senderProgressBarFile.Value = senderProgressBarFile.Maximum;
						}
					}
					else
					{
						// Resetting Minimum and Maximum on every report keeps the bar in line with
						// any change the worker made to the denominator, such as denominatorFILE
						// being set to 1.
						senderProgressBarFile.Step = 1;
						senderProgressBarFile.Minimum = numeratorFILE;
						senderProgressBarFile.Maximum = denominatorFILE;
						if (numeratorFILE > denominatorFILE)
						{
							senderProgressBarFile.Value = denominatorFILE;
						}
						else
						{
							// ProgressBar.Value throws ArgumentOutOfRangeException outside
							// Minimum..Maximum. For example, with Maximum 100 a report of 150
							// lands in the catch, and the bar shows 0 rather than failing.
							try
							{
								senderProgressBarFile.Value = e.ProgressPercentage;
							}
							catch (Exception ex)
							{
								string Msg = ex.Message;
								senderProgressBarFile.Value = 0;
							}
						}
					}
				}));
				senderCountFile.BeginInvoke(new Action(() =>
				{
					// ProgressPercentage carries a count here, not a percentage. The #,##0 format
					// groups thousands, so 12345 is shown as 12,345 using the current culture's
					// separator.
					senderCountFile.Text = "[FILE] "
						+ string.Format("{0:#,##0}", (Int64)e.ProgressPercentage)
						+ " of " + string.Format("{0:#,##0}", denominatorFILE) + " Files.";
				}));
				TimeSpan ts = endTime.Subtract(startTime);
			}
			else if (Action == "READROW")
			{
				// Same reset, clamp and catch logic as the file bar, applied to the row fields.
				// denominatorROW is the count from CountLineTXT.
				senderProgressBarRow.BeginInvoke(new Action(() =>
				{
					if (senderProgressBarRow.Value == senderProgressBarRow.Maximum)
					{
						if (numeratorROW == 0)
						{
							senderProgressBarRow.Value = numeratorROW;
							senderProgressBarRow.Maximum = denominatorROW;
						}
						else
						{
							senderProgressBarRow.Value = senderProgressBarRow.Maximum;
						}
					}
					else
					{
						senderProgressBarRow.Step = 1;
						senderProgressBarRow.Minimum = numeratorROW;
						senderProgressBarRow.Maximum = denominatorROW;
						if (numeratorROW > denominatorROW)
						{
							senderProgressBarRow.Value = denominatorROW;
						}
						else
						{
							try
							{
								senderProgressBarRow.Value = e.ProgressPercentage;
							}
							catch (Exception ex)
							{
								string Msg = ex.Message;
								senderProgressBarRow.Value = 0;
							}
						}
					}
				}));
				// Shows the file name with the current line counter and the counted total, for
				// example [pay.txt] 3 of 4 lines.
				senderCountRow.BeginInvoke(new Action(() =>
				{
					senderCountRow.Text = "[" + strFileName + "] " +
						string.Format("{0:#,##0}", (Int64)e.ProgressPercentage)
						+ " of " + string.Format("{0:#,##0}", denominatorROW) + " lines.";
				}));
				TimeSpan ts = endTime.Subtract(startTime);
			}
		}

		/// <summary>
		/// Runs on the worker thread. bolDone takes the result of ReadFILE only for VENDOR or
		/// PAYMENT. For any other extension it keeps its value from before, false on a new
		/// instance, so the completion handler reports Invalid Data.
		/// </summary>
		private void bgwork_DoWork(object sender, DoWorkEventArgs e)
		{
			startTime = DateTime.Now;
			switch (strExtension.ToUpper())
			{
				case "VENDOR":
				case "PAYMENT":
					{
						bolDone = ReadFILE();
						break;
					}
				default:
					break;
			}
		}

		/// <summary>
		/// Sets up file-level progress, derives strFileName and delegates parsing. It returns true
		/// unless ReadPs1 or its own steps fail. A non-.txt file, a missing file and a VENDOR read
		/// all return true with no rows added.
		/// </summary>
		private bool ReadFILE()
		{
			bolDone = true;
			strError = "";
			int i = 0;
			Int64 TxnNo = 0;
			strError = "";

			try
			{
				numeratorFILE = 0;
				denominatorFILE = 0;
				numeratorROW = 0;
				denominatorROW = 0;
				// The reader always treats the input as one file, so the file bar runs from 0 to
				// 1.
				denominatorFILE = 1;
				this.Action = "READFILE";
				bgwork.ReportProgress(i);

				string strFields = this.SourceFile;
				// Only backslashes split the path, so the foreach leaves the last segment. For
				// C:\in\pay.txt that is pay.txt, and a path with no backslash stays whole.
				string[] arrFile = strFields.Split(new string[] { "\\" }, StringSplitOptions.None);
				foreach (string name in arrFile)
				{
					this.strFileName = name;
				}

				this.Action = "READFILE";
				bgwork.ReportProgress(i);

				// The extension test is case-insensitive through ToUpper, so .TXT and .txt both
				// pass.
				if (System.IO.File.Exists(strFields) && strFields != "")
				{
					string ExtType = System.IO.Path.GetExtension(strFields);
					if (ExtType.ToUpper() == ".TXT")
					{
						// The count is used as the row denominator. CountLineTXT opens and reads
						// the whole file once before ReadPs1 reads it again.
						int iLineNo = this.CountLineTXT(strFields, this.strEncodingRead);
						switch (strExtension.ToUpper())
						{
							case "PAYMENT":
								{
									// TxnNo starts at 0 on every call and is passed by ref, so
									// ReadPs1 numbers TXN rows from 0 each run.
									bolDone = this.ReadPs1(strFields, ref TxnNo, iLineNo);
									break;
								}
							default:
								break;
						}
					}
				}
				i++;
				System.Threading.Thread.Sleep(10);
			}
			catch (Exception ex)
			{
				// The message is recorded and bolDone cleared before rethrowing, so the completion
				// handler still sees the failure and shows the message.
				strError = ex.Message;
				bolDone = false;
				throw;
			}
			finally
			{
				// Always sends a final file report, with i at 1 after a normal run or 0 if an
				// exception came before the increment.
				this.Action = "READFILE";
				bgwork.ReportProgress(i);
			}
			return bolDone;
		}

		/// <summary>
		/// Parses fixed-width records identified by their first three characters: 002 batch, 003
		/// payment, 004 beneficiary, 005 withholding, 006 invoice. Payment and batch values persist
		/// across lines until a 004 line completes a transaction. A failing line is logged and
		/// skipped rather than ending the read. Returns bolDone, which any line error sets to
		/// false.
		/// </summary>
		private bool ReadPs1(string txtFilePath, ref Int64 lngRecNo, int TotalLine)
		{
			// y is the 1-based line counter used in progress and error text. h and at are set by
			// every getDataAt call to the column and field of the last value read, for error
			// messages.
			int y = 0;
			int h = 0;
			string at = "";
			Int64 txnNo = 0;
			int WhtNo = 0;
			int InvNo = 0;
			try
			{
				bool txtDone = false;
				y = 1;
				// This total is the lines-plus-one value from CountLineTXT. The final y reported
				// reaches that same number, so the bar ends full.
				denominatorROW = TotalLine;
				System.IO.FileStream fs = new System.IO.FileStream(txtFilePath, System.IO.FileMode.Open);
				System.IO.StreamReader txtRead;
				// Mirrors the encoding choice in CountLineTXT, so both passes decode the file the
				// same way.
				switch (this.strEncodingRead.ToLower())
				{
					case "ascii":
						txtRead = new System.IO.StreamReader(fs, Encoding.ASCII);
						break;
					case "unicode":
						txtRead = new System.IO.StreamReader(fs, Encoding.Unicode);
						break;
					case "utf32":
						txtRead = new System.IO.StreamReader(fs, Encoding.UTF32);
						break;
					case "utf7":
						txtRead = new System.IO.StreamReader(fs, Encoding.UTF7);
						break;
					case "utf8":
						txtRead = new System.IO.StreamReader(fs, Encoding.UTF8);
						break;
					default:
						try
						{
							Encoding encoding = System.Text.Encoding.GetEncoding(this.strEncodingRead);
							txtRead = new System.IO.StreamReader(fs, encoding);
						}
						catch (Exception ex)
						{
							string strEx = ex.Message.ToString();
							txtRead = new System.IO.StreamReader(fs, Encoding.Default);
						}
						break;
				}
				string strCompCode = "";
				// Convert.ToInt64 returns 0 for a null Key1 and throws for non-numeric text. That
				// exception lands in the outer catch before any line is read.
				Int64 intBatchNo = System.Convert.ToInt64(Key1);
				string Paytype = "";
				string PNcode = "";
				string PNtax = "";
				string PNtax_type = "";
				string TaxType = "";
				string PNname_th = "";
				string PNname_en = "";
				string PNaddress1 = "";
				string PNaddress2 = "";
				string PNaddress3 = "";
				string AltWhtName = "";
				string AltWhtaddress1 = "";
				string AltWhtaddress2 = "";
				string AltWhtaddress3 = "";
				string PNemail = "";
				string PNfax = "";
				string PNmobile = "";
				string PNadvice = "";
				string PNbank = "";
				string PNacc = "";
				string PNbrnm = "";
				string PNcharge = "";
				string PNlocation = "";
				string PNdelivery = "";
				string ProductCode = "";
				string PNexchangeDocs = "";
				bool CrtPresent = false;
				bool InvPresent = false;
				bool WhtPresent = false;
				decimal PayAmount = 0;
				int WhtTotal = 0;
				decimal WhtTotalAmount = 0;
				int InvTotal = 0;
				decimal InvTotalAmount = 0;
				string CustRef = "";
				string CustRemark = "";
				string PaymentTypeCode = "";
				string ServicesType = "";
				string WHTRunNo = "";
				string WHTSeqNo = "";
				string WHTSignatory = "";
				string WHTPayType = "";
				string WHTRemark = "";
				DateTime WHTDeductDate = DateTime.MinValue;
				string remark = "";
				string strReadLine = "";
				// ReadLine returns null only at end of stream, and the loop also stops on
				// EndOfStream, so each physical line is processed once.
				do
				{
					strReadLine = txtRead.ReadLine();
					if (strReadLine != null)
					{
						this.Action = "READROW";
						// Reports before parsing so the line counter moves even if this line then
						// fails.
						bgwork.ReportProgress(y);
						try
						{
							string strRecType = "";
							// Lines shorter than three characters get an empty type, match no
							// branch and are skipped without error.
							if (strReadLine.Length >= 3)
								strRecType = strReadLine.Substring(0, 3);
							// A batch header reads the company code from columns 4 to 6 and clears
							// every payment field, so no value leaks from the previous batch into
							// the next payment.
							if (strRecType == "002")
							{
								//Batch
								strCompCode = this.getDataAt(strReadLine, 4, 3, ref h, "Product", ref at);
								PNcode = "";
								Paytype = "";
								PNtax = "";
								PNtax_type = "";
								TaxType = "";
								PNname_th = "";
								PNname_en = "";
								PNaddress1 = "";
								PNaddress2 = "";
								PNaddress3 = "";
								AltWhtName = "";
								AltWhtaddress1 = "";
								AltWhtaddress2 = "";
								AltWhtaddress3 = "";
								PNemail = "";
								PNfax = "";
								PNmobile = "";
								PNadvice = "";
								PNbank = "";
								PNacc = "";
								PNbrnm = "";
								PNcharge = "";
								PNlocation = "";
								PNdelivery = "";
								ProductCode = "";
								PNexchangeDocs = "";
								CrtPresent = false;
								InvPresent = false;
								WhtPresent = false;
								PayAmount = 0;
								WhtTotal = 0;
								WhtTotalAmount = 0;
								InvTotal = 0;
								InvTotalAmount = 0;
								CustRef = "";
								CustRemark = "";
								PaymentTypeCode = "";
								ServicesType = "";
								WHTRunNo = "";
								WHTSeqNo = "";
								WHTSignatory = "";
								WHTPayType = "";
								WHTRemark = "";
								WHTDeductDate = DateTime.MinValue;
								remark = "";
							}
							// A payment line overwrites the carried payment fields. Beneficiary
							// fields are emptied here so the following 004 line supplies them.
							if (strRecType == "003")
							{
								//Payment
								PNcode = "";
								Paytype = "";
								PNtax = "";
								PNtax_type = "";
								// getDataAt is 1-based with length: column 70 for 2 characters is
								// Substring(69, 2).
								TaxType = this.getDataAt(strReadLine, 70, 2, ref h, "TaxType", ref at).Trim();
								PNname_th = "";
								PNname_en = "";
								PNaddress1 = "";
								PNaddress2 = "";
								PNaddress3 = "";
								AltWhtName = "";
								AltWhtaddress1 = "";
								AltWhtaddress2 = "";
								AltWhtaddress3 = "";
								PNemail = "";
								PNfax = "";
								PNmobile = "";
								PNadvice = this.getDataAt(strReadLine, 259, 1, ref h, "Advice", ref at).Trim();
								PNbank = this.getDataAt(strReadLine, 181, 3, ref h, "Bank", ref at).Trim();
								PNbrnm = this.getDataAt(strReadLine, 219, 4, ref h, "Branch", ref at).Trim();
								PNacc = this.getDataAt(strReadLine, 10, 25, ref h, "Account", ref at).Trim();
								PNcharge = this.getDataAt(strReadLine, 354, 2, ref h, "Charge", ref at).Trim();
								PNdelivery = this.getDataAt(strReadLine, 65, 1, ref h, "Delivery", ref at).Trim();
								PNlocation = this.getDataAt(strReadLine, 66, 4, ref h, "Location", ref at).Trim();
								PNexchangeDocs = this.getDataAt(strReadLine, 280, 1, ref h, "Exchange", ref at).Trim();
								// Each flag is true only for Y or y in its column. Any other
								// character, or a short line, leaves it false.
								if (this.getDataAt(strReadLine, 64, 1, ref h, "CrtPresent", ref at).Trim().ToUpper() == "Y")
									CrtPresent = true;
								if (this.getDataAt(strReadLine, 63, 1, ref h, "InvPresent", ref at).Trim().ToUpper() == "Y")
									InvPresent = true;
								if (this.getDataAt(strReadLine, 62, 1, ref h, "WhtPresent", ref at).Trim().ToUpper() == "Y")
									WhtPresent = true;
								// Amounts are 16-digit fields with three implied decimals, e.g.
								// 0000000001234500 gives 1234500 / 1000 = 1234.500. A blank field
								// makes Convert.ToDecimal throw, which fails the whole line.
								PayAmount = Convert.ToDecimal(this.getDataAt(strReadLine, 35, 16, ref h, "PayAmount", ref at)) / 1000;
								WhtTotal = System.Convert.ToInt16(this.getDataAt(strReadLine, 92, 2, ref h, "WhtTotal", ref at));
								WhtTotalAmount = Convert.ToDecimal(this.getDataAt(strReadLine, 94, 16, ref h, "WhtTotalAmount", ref at)) / 1000;
								InvTotal = System.Convert.ToInt16(this.getDataAt(strReadLine, 110, 6, ref h, "InvTotal", ref at));
								InvTotalAmount = Convert.ToDecimal(this.getDataAt(strReadLine, 116, 16, ref h, "InvTotalAmount", ref at)) / 1000;
								CustRef = this.getDataAt(strReadLine, 260, 20, ref h, "CustRef", ref at).Trim();
								CustRemark = this.getDataAt(strReadLine, 286, 50, ref h, "CustRemark", ref at).Trim();
								PaymentTypeCode = this.getDataAt(strReadLine, 281, 3, ref h, "PaymentTypeCode", ref at).Trim();
								ServicesType = this.getDataAt(strReadLine, 284, 2, ref h, "ServicesType", ref at).Trim();
								WHTRunNo = this.getDataAt(strReadLine, 72, 14, ref h, "WHTRunNo", ref at).Trim();
								WHTSeqNo = this.getDataAt(strReadLine, 86, 6, ref h, "WHTSeqNo", ref at).Trim();
								WHTSignatory = this.getDataAt(strReadLine, 258, 1, ref h, "WHTSignatory", ref at).Trim();
								WHTPayType = this.getDataAt(strReadLine, 132, 1, ref h, "WHTPayType", ref at).Trim();
								WHTRemark = this.getDataAt(strReadLine, 133, 40, ref h, "WHTRemark", ref at).Trim();
								// Columns 173 to 180 hold year (4), month (2) and day (2). They
								// are reassembled as day/month/year, the order ERA_formatRead
								// splits on.
								string strDeduct
									= this.getDataAt(strReadLine, 179, 2, ref h, "WHTDeductDate", ref at) + "/"
									+ this.getDataAt(strReadLine, 177, 2, ref h, "WHTDeductDate", ref at) + "/"
									+ this.getDataAt(strReadLine, 173, 4, ref h, "WHTDeductDate", ref at);
								WHTDeductDate = ERA_formatRead(strDeduct);
								remark = "";
								// Bank-based payment types apply only to these ten company codes.
								// Every other batch code makes the payment a C type.
								if (strCompCode == "DCP" || strCompCode == "PAY" || strCompCode == "PA2" || strCompCode == "PA3"
									|| strCompCode == "MCL" || strCompCode == "PA4" || strCompCode == "PA5" || strCompCode == "PA6"
									|| strCompCode == "BNT" || strCompCode == "PPY")
								{
									if (PNbank != "")
									{
										// Any bank other than 999 means an E payment. Bank 999
										// switches to the C branch, which takes pickup details
										// from the account field.
										if (PNbank != "999")
										{
											Paytype = "E";
											if (PNbank.Trim() != "" && PNacc.Trim() != "")
											{
												// h and at are set by hand so that an exception from
												// the bank lookup or BAHTNETacc is reported against
												// the account and bank columns.
												h = 10;
												at = "Account = " + PNacc;
												// When the account length is not one the bank table
												// allows, ClassCommon.BAHTNETacc receives bank,
												// branch and account by ref and can replace all
												// three.
												if (!this.Check_BankLength(PNbank, PNacc))
												{
													h = 181;
													at = "Bank, Branch, Account = " + PNbank + ", " + PNbrnm + ", " + PNacc;
													ClassCommon.BAHTNETacc(ref PNbank, ref PNbrnm, ref PNacc, 2000001);
												}
											}
										}
										else
										{
											// For C payments the account field packs location
											// (first 4 characters), exchange flag (5th) and
											// delivery (6th). Each is used only when the payment
											// line left that field empty; delivery is also
											// replaced when it is S.
											Paytype = "C";
											string ValueAcc = PNacc;
											// Example: account ABCD12 with all three blank gives
											// location ABCD, exchange 1, delivery 2. A 4-character
											// account fills only the location.
											switch (ValueAcc.Length)
											{
												case 6:
													{
														if (PNlocation.Length == 0)
															PNlocation = ValueAcc.Substring(0, 4);
														if (PNexchangeDocs.Length == 0)
															PNexchangeDocs = ValueAcc.Substring(4, 1);
														if (PNdelivery.Length == 0 || PNdelivery == "S")
															PNdelivery = ValueAcc.Substring(5, 1);
														break;
													}
												case 5:
													{
														if (PNlocation.Length == 0)
															PNlocation = ValueAcc.Substring(0, 4);
														if (PNexchangeDocs.Length == 0)
															PNexchangeDocs = ValueAcc.Substring(4, 1);
														break;
													}
												case 4:
													{
														if (PNlocation.Length == 0)
															PNlocation = ValueAcc.Substring(0, 4);
														break;
													}
												// Accounts longer than 6 are handled like 6 and the
												// extra characters are ignored. Accounts shorter
												// than 4 change nothing.
												default:
													{
														if (ValueAcc.Length > 6)
														{
															if (PNlocation.Length == 0)
																PNlocation = ValueAcc.Substring(0, 4);
															if (PNexchangeDocs.Length == 0)
																PNexchangeDocs = ValueAcc.Substring(4, 1);
															if (PNdelivery.Length == 0 || PNdelivery == "S")
															PNdelivery = ValueAcc.Substring(5, 1);
														}
														break;
													}
											}
										}
									}
									else
									{
										// With no bank, PPY payments are forced to bank 111 and
										// type E. Other codes in the list fall back to C.
										if (strCompCode == "PPY")
										{
											PNbank = "111";
											Paytype = "E";
										}
										else
											Paytype = "C";
									}
								}
								else
									Paytype = "C";
								ProductCode = this.SetUp_ProductCode(Paytype, PNbank, PNlocation, PayAmount);
							}
							// The tax ID field (column 18, 15 characters) decides partner
							// matching. Only IDs of 13 characters or fewer become PNcode and take
							// part in the partner lookup below.
							if (strRecType == "004")
							{
								//Beneficiary payee
								string val = this.getDataAt(strReadLine, 18, 15, ref h, "TaxID", ref at).Trim();
								// A 15-character ID starting 00 keeps its last 13 characters as
								// PNtax_type, e.g. 001234567890123 gives 1234567890123. Other 14-
								// or 15-character IDs are kept whole.
								if (val.Length > 13)
								{
									if (val.Substring(0, 2) == "00" && val.Length == 15)
									{
										PNcode = "";
										PNtax = val;
										PNtax_type = val.Substring(2, 13);
									}
									else
									{
										PNcode = "";
										PNtax = val;
										PNtax_type = val;
									}
								}
								else
								{
									PNcode = val;
									PNtax = val;
									PNtax_type = val;
								}
								PNname_th = this.getDataAt(strReadLine, 33, 100, ref h, "ThaiName", ref at).Trim();
								PNname_en = this.getDataAt(strReadLine, 353, 70, ref h, "EngName", ref at).Trim();
								PNaddress1 = this.getDataAt(strReadLine, 133, 70, ref h, "BenAddress1", ref at).Trim();
								PNaddress2 = this.getDataAt(strReadLine, 203, 70, ref h, "BenAddress2", ref at).Trim();
								PNaddress3 = this.getDataAt(strReadLine, 273, 70, ref h, "BenAddress3", ref at).Trim();
								AltWhtName = this.getDataAt(strReadLine, 507, 100, ref h, "AltName", ref at).Trim();
								AltWhtaddress1 = this.getDataAt(strReadLine, 607, 70, ref h, "AltAddress1", ref at).Trim();
								AltWhtaddress2 = this.getDataAt(strReadLine, 677, 70, ref h, "AltAddress2", ref at).Trim();
								AltWhtaddress3 = this.getDataAt(strReadLine, 747, 70, ref h, "AltAddress3", ref at).Trim();
								// Email is read for every advice code. Fax is added only for F and
								// mobile only for S, and E behaves like the default.
								switch (PNadvice)
								{
									case "E":
										PNemail = this.getDataAt(strReadLine, 443, 64, ref h, "Email", ref at).Trim();
										PNmobile = "";
										PNfax = "";
										break;
									case "F":
										PNemail = this.getDataAt(strReadLine, 443, 64, ref h, "Email", ref at).Trim();
										PNmobile = "";
										PNfax = this.getDataAt(strReadLine, 423, 10, ref h, "Fax", ref at).Trim();
										break;
									case "S":
										PNemail = this.getDataAt(strReadLine, 443, 64, ref h, "Email", ref at).Trim();
										PNmobile = this.getDataAt(strReadLine, 433, 10, ref h, "Mobile", ref at).Trim();
										PNfax = "";
										break;
									default:
										PNemail = this.getDataAt(strReadLine, 443, 64, ref h, "Email", ref at).Trim();
										PNmobile = "";
										PNfax = "";
										break;
								}
								// Completes the transaction, so the TXN block at the end of this
								// same iteration builds its row.
								txtDone = true;
							}
							// Withholding lines attach to txnNo, the ID given to the most recent
							// transaction. They must follow their 004 line, or they link to the
							// previous transaction or to 0.
							if (strRecType == "005")
							{
								Int64 Txn_No = txnNo;
								decimal WhtAmount = Convert.ToDecimal(this.getDataAt(strReadLine, 20, 16, ref h, "WhtAmount", ref at)) / 1000;
								string WhtIncomeType = this.getDataAt(strReadLine, 36, 5, ref h, "WhtIncomeType", ref at).Trim();
								string WhtIncomeDesc = this.getDataAt(strReadLine, 41, 77, ref h, "WhtIncomeDesc", ref at).Trim();
								decimal WhtDeductRate = 0;
								try
								{
									// If the 5-character rate at column 118 does not convert, the
									// 2-character field at column 121 is tried. A failure there
									// too fails the line.
									WhtDeductRate = Convert.ToDecimal(this.getDataAt(strReadLine, 118, 5, ref h, "WhtDeductRate", ref at));
								}
								catch
								{
									WhtDeductRate = Convert.ToDecimal(this.getDataAt(strReadLine, 121, 2, ref h, "WhtDeductRate", ref at));
								}
								decimal WhtBaseAmount = Convert.ToDecimal(this.getDataAt(strReadLine, 123, 16, ref h, "WhtBaseAmount", ref at)) / 1000;
								// This local hides the Action field, so progress routing is not
								// changed. Every parsed row is marked ADD.
								string Action = "ADD";
								// The table is created on the first 005 line even if that line is
								// then skipped, so WHT can exist with no rows.
								if (!dsSource.Tables.Contains("WHT"))
								{
									System.Data.DataTable sourceTableWHT = dsSource.Tables.Add("WHT");
									DataColumn dcPK = sourceTableWHT.Columns.Add("ID", typeof(Int64));
									sourceTableWHT.Columns.Add("WhtNo", typeof(Int64));
									sourceTableWHT.Columns.Add("TxnNo", typeof(Int64));
									sourceTableWHT.Columns.Add("WhtAmount", typeof(decimal));
									sourceTableWHT.Columns.Add("WhtIncomeType", typeof(string));
									sourceTableWHT.Columns.Add("WhtIncomeDesc", typeof(string));
									sourceTableWHT.Columns.Add("WhtDeductRate", typeof(decimal));
									sourceTableWHT.Columns.Add("WhtBaseAmount", typeof(decimal));
									sourceTableWHT.Columns.Add("Action", typeof(string));
									sourceTableWHT.PrimaryKey = new DataColumn[] { dcPK };
								}
								// Rows with no income type or with a zero or negative amount are
								// dropped silently.
								if (WhtIncomeType != "" && WhtAmount > 0)
								{
									DataRow newdsRow = dsSource.Tables["WHT"].NewRow();
									// WhtNo is a counter for each call, starting at 0 and running
									// across the whole file. A duplicate ID left from an earlier
									// read makes Rows.Add throw, which the line catch records.
									newdsRow["ID"] = WhtNo;
									newdsRow["WhtNo"] = WhtNo;
									newdsRow["TxnNo"] = Txn_No;
									newdsRow["WhtAmount"] = WhtAmount;
									newdsRow["WhtIncomeType"] = WhtIncomeType;
									newdsRow["WhtIncomeDesc"] = WhtIncomeDesc;
									newdsRow["WhtDeductRate"] = WhtDeductRate;
									newdsRow["WhtBaseAmount"] = WhtBaseAmount;
									newdsRow["Action"] = Action;
									WhtNo++;
									dsSource.Tables["WHT"].Rows.Add(newdsRow);
								}
							}
							// Invoice lines follow the same linking rule as 005 lines, taking the
							// current txnNo as TxnNo.
							if (strRecType == "006")
							{
								Int64 Txn_No = txnNo;
								string InvoiceNo = this.getDataAt(strReadLine, 24, 15, ref h, "InvoiceNo", ref at).Trim();
								decimal InvAmount = Convert.ToDecimal(this.getDataAt(strReadLine, 39, 16, ref h, "InvAmount", ref at)) / 1000;
								// Date parts are day from column 61, month from 59 and year from
								// 55, joined as day/month/year. A month of 00 fails the line
								// inside ERA_formatRead.
								DateTime InvDate
									= this.ERA_formatRead(this.getDataAt(strReadLine, 61, 2, ref h, "InvDate", ref at) + "/"
									+ this.getDataAt(strReadLine, 59, 2, ref h, "", ref at) + "/"
									+ this.getDataAt(strReadLine, 55, 4, ref h, "", ref at));
								string InvDesc = this.getDataAt(strReadLine, 63, 70, ref h, "InvDesc", ref at).Trim();
								string PONo = this.getDataAt(strReadLine, 133, 15, ref h, "PONo", ref at).Trim();
								decimal VatAmount = Convert.ToDecimal(this.getDataAt(strReadLine, 148, 16, ref h, "VatAmount", ref at)) / 1000;
								decimal InvWhtAmount = Convert.ToDecimal(this.getDataAt(strReadLine, 180, 16, ref h, "WhtAmount", ref at)) / 1000;
								string InvPrintLanguage = this.getDataAt(strReadLine, 196, 1, ref h, "PrintLanguage", ref at).Trim();
								string Action = "ADD";
								if (!dsSource.Tables.Contains("INV"))
								{
									System.Data.DataTable sourceTableINV = dsSource.Tables.Add("INV");
									DataColumn dcPK = sourceTableINV.Columns.Add("ID", typeof(int));
									sourceTableINV.Columns.Add("InvNo", typeof(long));
									sourceTableINV.Columns.Add("TxnNo", typeof(Int64));
									sourceTableINV.Columns.Add("InvoiceNo", typeof(string));
									sourceTableINV.Columns.Add("InvAmount", typeof(decimal));
									sourceTableINV.Columns.Add("InvDate", typeof(DateTime));
									sourceTableINV.Columns.Add("InvDesc", typeof(string));
									sourceTableINV.Columns.Add("PONo", typeof(string));
									sourceTableINV.Columns.Add("VatAmount", typeof(decimal));
									sourceTableINV.Columns.Add("WhtAmount", typeof(decimal));
									sourceTableINV.Columns.Add("PrintLanguage", typeof(string));
									sourceTableINV.Columns.Add("Action", typeof(string));
									sourceTableINV.PrimaryKey = new DataColumn[] { dcPK };
								}
								// Invoices with a blank number or a non-positive amount are
								// skipped. InvNo numbers only the invoices that are kept.
								if (InvoiceNo != "" && InvAmount > 0)
								{
									DataRow newdsRow = dsSource.Tables["INV"].NewRow();
									newdsRow["ID"] = InvNo;
									newdsRow["InvNo"] = InvNo;
									newdsRow["TxnNo"] = Txn_No;
									newdsRow["InvoiceNo"] = InvoiceNo;
									newdsRow["InvAmount"] = InvAmount;
									newdsRow["InvDate"] = InvDate;
									newdsRow["InvDesc"] = InvDesc;
									newdsRow["PONo"] = PONo;
									newdsRow["VatAmount"] = VatAmount;
									newdsRow["WhtAmount"] = InvWhtAmount;
									newdsRow["PrintLanguage"] = InvPrintLanguage;
									newdsRow["Action"] = Action;
									InvNo++;
									dsSource.Tables["INV"].Rows.Add(newdsRow);
								}
							}
							// Runs after any record type while txtDone is true. It is cleared only
							// when a row is written below, so a skipped beneficiary makes this
							// block run again after each later line.
							if (txtDone)
							{
								if (!dsSource.Tables.Contains("TXN"))
								{
									System.Data.DataTable sourceTableTXN = dsSource.Tables.Add("TXN");
									DataColumn dcPK = sourceTableTXN.Columns.Add("ID", typeof(int));
									sourceTableTXN.Columns.Add("BatchNo", typeof(Int64));
									sourceTableTXN.Columns.Add("ProductCode", typeof(string));
									sourceTableTXN.Columns.Add("PNcode", typeof(string));
									sourceTableTXN.Columns.Add("PNtax", typeof(string));
									sourceTableTXN.Columns.Add("PNtax_type", typeof(string));
									sourceTableTXN.Columns.Add("PNname_th", typeof(string));
									sourceTableTXN.Columns.Add("PNname_en", typeof(string));
									sourceTableTXN.Columns.Add("PNaddress1", typeof(string));
									sourceTableTXN.Columns.Add("PNaddress2", typeof(string));
									sourceTableTXN.Columns.Add("PNaddress3", typeof(string));
									sourceTableTXN.Columns.Add("AltWhtName", typeof(string));
									sourceTableTXN.Columns.Add("AltWhtaddress1", typeof(string));
									sourceTableTXN.Columns.Add("AltWhtaddress2", typeof(string));
									sourceTableTXN.Columns.Add("AltWhtaddress3", typeof(string));
									sourceTableTXN.Columns.Add("PNemail", typeof(string));
									sourceTableTXN.Columns.Add("PNfax", typeof(string));
									sourceTableTXN.Columns.Add("PNmobile", typeof(string));
									sourceTableTXN.Columns.Add("PNadvice", typeof(string));
									sourceTableTXN.Columns.Add("PNbank", typeof(string));
									sourceTableTXN.Columns.Add("PNacc", typeof(string));
									sourceTableTXN.Columns.Add("PNcharge", typeof(string));
									sourceTableTXN.Columns.Add("PNlocation", typeof(string));
									sourceTableTXN.Columns.Add("PNdelivery", typeof(string));
									sourceTableTXN.Columns.Add("PNexchangeDocs", typeof(string));
									sourceTableTXN.Columns.Add("CrtPresent", typeof(bool));
									sourceTableTXN.Columns.Add("InvPresent", typeof(bool));
									sourceTableTXN.Columns.Add("WhtPresent", typeof(bool));
									sourceTableTXN.Columns.Add("PayAmount", typeof(decimal));
									sourceTableTXN.Columns.Add("WhtTotal", typeof(int));
									sourceTableTXN.Columns.Add("WhtTotalAmount", typeof(decimal));
									sourceTableTXN.Columns.Add("InvTotal", typeof(int));
									sourceTableTXN.Columns.Add("InvTotalAmount", typeof(decimal));
									sourceTableTXN.Columns.Add("CustRef", typeof(string));
									sourceTableTXN.Columns.Add("CustRemark", typeof(string));
									sourceTableTXN.Columns.Add("PaymentTypeCode", typeof(string));
									sourceTableTXN.Columns.Add("ServicesType", typeof(string));
									sourceTableTXN.Columns.Add("WHTRunNo", typeof(string));
									sourceTableTXN.Columns.Add("WHTSeqNo", typeof(string));
									sourceTableTXN.Columns.Add("WHTSignatory", typeof(string));
									sourceTableTXN.Columns.Add("WHTPayType", typeof(string));
									sourceTableTXN.Columns.Add("WHTRemark", typeof(string));
									sourceTableTXN.Columns.Add("WHTDeductDate", typeof(DateTime));
									sourceTableTXN.Columns.Add("Remark", typeof(string));
									sourceTableTXN.Columns.Add("Pay_Type", typeof(string));
									sourceTableTXN.PrimaryKey = new DataColumn[] { dcPK };
								}
								// The row is created on every pass but added to the table only
								// under the conditions further down.
								DataRow newdsRow = dsSource.Tables["TXN"].NewRow();
								//Check Partner Code
								if (!frmMain.Company1TimeTxn)
								{
									// Partner lookup applies only when not in one-time mode and
									// when the beneficiary line gave a tax ID of 13 characters or
									// fewer.
									if (PNcode != "")
									{
										// CompanyAccLevel chooses between the company-wide partner
										// table and the one also keyed on Key2.
										if (!frmMain.CompanyAccLevel)
										{
											S1.Business.blPARTNER blPartner = new S1.Business.blPARTNER();
											System.Data.DataTable dtPartner = new System.Data.DataTable();
											dtPartner = blPartner.SelectByPk(frmMain.CompanyCode, PNcode);
											if (dtPartner.Rows.Count > 0)
											{
												// Non-null columns overwrite the parsed values under
												// shifted names. The database PNcode goes to local
												// PNtax, PNtax to PNtax_type, and PNtax_type to
												// TaxType, and these locals are written back under
												// the original column names.
												DataRow drPartner = dtPartner.Rows[0];
												if (drPartner["PNcode"] != System.DBNull.Value)
													PNtax = drPartner["PNcode"].ToString();
												if (drPartner["PNpay_type"] != System.DBNull.Value)
													Paytype = drPartner["PNpay_type"].ToString();
												if (drPartner["PNtax"] != System.DBNull.Value)
													PNtax_type = drPartner["PNtax"].ToString();
												if (drPartner["PNtax_type"] != System.DBNull.Value)
													TaxType = drPartner["PNtax_type"].ToString();
												if (drPartner["PNname_th"] != System.DBNull.Value)
													PNname_th = drPartner["PNname_th"].ToString();
												if (drPartner["PNname_en"] != System.DBNull.Value)
													PNname_en = drPartner["PNname_en"].ToString();
												if (drPartner["PNaddress1"] != System.DBNull.Value)
													PNaddress1 = drPartner["PNaddress1"].ToString();
												if (drPartner["PNaddress2"] != System.DBNull.Value)
													PNaddress2 = drPartner["PNaddress2"].ToString();
												if (drPartner["PNaddress3"] != System.DBNull.Value)
													PNaddress3 = drPartner["PNaddress3"].ToString();
												if (drPartner["AltWhtName"] != System.DBNull.Value)
													AltWhtName = drPartner["AltWhtName"].ToString();
												if (drPartner["AltWhtaddress1"] != System.DBNull.Value)
													AltWhtaddress1 = drPartner["AltWhtaddress1"].ToString();
												if (drPartner["AltWhtaddress2"] != System.DBNull.Value)
													AltWhtaddress2 = drPartner["AltWhtaddress2"].ToString();
												if (drPartner["AltWhtaddress3"] != System.DBNull.Value)
													AltWhtaddress3 = drPartner["AltWhtaddress3"].ToString();
												if (drPartner["PNemail"] != System.DBNull.Value)
													PNemail = drPartner["PNemail"].ToString();
												if (drPartner["PNfax"] != System.DBNull.Value)
													PNfax = drPartner["PNfax"].ToString();
												if (drPartner["PNmobile"] != System.DBNull.Value)
													PNmobile = drPartner["PNmobile"].ToString();
												if (drPartner["PNadvice"] != System.DBNull.Value)
													PNadvice = drPartner["PNadvice"].ToString();
												if (drPartner["ProductCode"] != System.DBNull.Value)
													ProductCode = drPartner["ProductCode"].ToString();
												if (drPartner["PNbank"] != System.DBNull.Value)
													PNbank = drPartner["PNbank"].ToString();
												if (drPartner["PNacc"] != System.DBNull.Value)
													PNacc = drPartner["PNacc"].ToString();
												if (drPartner["PNcharge"] != System.DBNull.Value)
													PNcharge = drPartner["PNcharge"].ToString();
												if (drPartner["PNlocation"] != System.DBNull.Value)
													PNlocation = drPartner["PNlocation"].ToString();
												if (drPartner["PNdelivery"] != System.DBNull.Value)
													PNdelivery = drPartner["PNdelivery"].ToString();
												if (drPartner["PNexchangeDocs"] != System.DBNull.Value)
													PNexchangeDocs = drPartner["PNexchangeDocs"].ToString();
												if (drPartner["Remark"] != System.DBNull.Value)
													remark = drPartner["Remark"].ToString();
											}
											else
											{
												//Not found
												PNtax = PNcode;
												// An unknown partner keeps the code only as PNtax
												// and empties PNcode. The row is therefore not added
												// below, because outside one-time mode it needs a
												// non-empty PNcode. The names from the file are left
												// as read.
												PNcode = "";
												PNtax_type = "";
												TaxType = "";
												PNaddress1 = "";
												PNaddress2 = "";
												PNaddress3 = "";
												AltWhtName = "";
												AltWhtaddress1 = "";
												AltWhtaddress2 = "";
												AltWhtaddress3 = "";
												PNemail = "";
												PNfax = "";
												PNmobile = "";
												PNadvice = "";
												ProductCode = "";
												PNbank = "";
												PNacc = "";
												PNcharge = "";
												PNlocation = "";
												PNdelivery = "";
												PNexchangeDocs = "";
												remark = "";
												Paytype = "";
											}
										}
										else
										{
											//Account Product Option
											S1.Business.blPARTNERAccLevel blPartner = new S1.Business.blPARTNERAccLevel();
											System.Data.DataTable dtPartner = new System.Data.DataTable();
											// Same overlay and not-found handling as the
											// company-wide lookup, with Key2 added to the key.
											dtPartner = blPartner.SelectByPk(frmMain.CompanyCode, Key2, PNcode);
											if (dtPartner.Rows.Count > 0)
											{
												DataRow drPartner = dtPartner.Rows[0];
												if (drPartner["PNcode"] != System.DBNull.Value)
													PNtax = drPartner["PNcode"].ToString();
												if (drPartner["PNpay_type"] != System.DBNull.Value)
													Paytype = drPartner["PNpay_type"].ToString();
												if (drPartner["PNtax"] != System.DBNull.Value)
													PNtax_type = drPartner["PNtax"].ToString();
												if (drPartner["PNtax_type"] != System.DBNull.Value)
													TaxType = drPartner["PNtax_type"].ToString();
												if (drPartner["PNname_th"] != System.DBNull.Value)
													PNname_th = drPartner["PNname_th"].ToString();
												if (drPartner["PNname_en"] != System.DBNull.Value)
													PNname_en = drPartner["PNname_en"].ToString();
												if (drPartner["PNaddress1"] != System.DBNull.Value)
													PNaddress1 = drPartner["PNaddress1"].ToString();
												if (drPartner["PNaddress2"] != System.DBNull.Value)
													PNaddress2 = drPartner["PNaddress2"].ToString();
												if (drPartner["PNaddress3"] != System.DBNull.Value)
													PNaddress3 = drPartner["PNaddress3"].ToString();
												if (drPartner["AltWhtName"] != System.DBNull.Value)
													AltWhtName = drPartner["AltWhtName"].ToString();
												if (drPartner["AltWhtaddress1"] != System.DBNull.Value)
													AltWhtaddress1 = drPartner["AltWhtaddress1"].ToString();
												if (drPartner["AltWhtaddress2"] != System.DBNull.Value)
													AltWhtaddress2 = drPartner["AltWhtaddress2"].ToString();
												if (drPartner["AltWhtaddress3"] != System.DBNull.Value)
													AltWhtaddress3 = drPartner["AltWhtaddress3"].ToString();
												if (drPartner["PNemail"] != System.DBNull.Value)
													PNemail = drPartner["PNemail"].ToString();
												if (drPartner["PNfax"] != System.DBNull.Value)
													PNfax = drPartner["PNfax"].ToString();
												if (drPartner["PNmobile"] != System.DBNull.Value)
													PNmobile = drPartner["PNmobile"].ToString();
												if (drPartner["PNadvice"] != System.DBNull.Value)
													PNadvice = drPartner["PNadvice"].ToString();
												if (drPartner["ProductCode"] != System.DBNull.Value)
													ProductCode = drPartner["ProductCode"].ToString();
												if (drPartner["PNbank"] != System.DBNull.Value)
													PNbank = drPartner["PNbank"].ToString();
												if (drPartner["PNacc"] != System.DBNull.Value)
													PNacc = drPartner["PNacc"].ToString();
												if (drPartner["PNcharge"] != System.DBNull.Value)
													PNcharge = drPartner["PNcharge"].ToString();
												if (drPartner["PNlocation"] != System.DBNull.Value)
													PNlocation = drPartner["PNlocation"].ToString();
												if (drPartner["PNdelivery"] != System.DBNull.Value)
													PNdelivery = drPartner["PNdelivery"].ToString();
												if (drPartner["PNexchangeDocs"] != System.DBNull.Value)
													PNexchangeDocs = drPartner["PNexchangeDocs"].ToString();
												if (drPartner["Remark"] != System.DBNull.Value)
													remark = drPartner["Remark"].ToString();
											}
											else
											{
												//Not found
												PNtax = PNcode;
												PNcode = "";
												PNtax_type = "";
												TaxType = "";
												PNaddress1 = "";
												PNaddress2 = "";
												PNaddress3 = "";
												AltWhtName = "";
												AltWhtaddress1 = "";
												AltWhtaddress2 = "";
												AltWhtaddress3 = "";
												PNemail = "";
												PNfax = "";
												PNmobile = "";
												PNadvice = "";
												ProductCode = "";
												PNbank = "";
												PNacc = "";
												PNcharge = "";
												PNlocation = "";
												PNdelivery = "";
												PNexchangeDocs = "";
												remark = "";
												Paytype = "";
											}
										}
									}
								}
								// The final pay type, possibly replaced by the partner record,
								// decides the product code here. E clears the pickup fields, and
								// anything else clears the bank and account.
								if (Paytype.ToUpper() == "E")
								{
									PNlocation = "";
									PNdelivery = "";
									PNexchangeDocs = "";
									if (!string.IsNullOrEmpty(PNbank))
									{
										// The bank chooses the product: 014 uses SetProductCode
										// with the flag true, 111 becomes PPY, and any other bank
										// uses the flag false. An E payment with no bank is coded
										// as C with the now-empty location.
										if (PNbank == "014")    // BAHTNET
											ProductCode = ClassCommon.SetProductCode(frmMain.CompanyNo, Key2, "E", true, "", PayAmount);
										else if (PNbank == "111")   // PPROMS New Account
											ProductCode = "PPY";
										else                        // Z60+
											ProductCode = ClassCommon.SetProductCode(frmMain.CompanyNo, Key2, "E", false, "", PayAmount);
									}
									else
										ProductCode = ClassCommon.SetProductCode(frmMain.CompanyNo, Key2, "C", false, PNlocation, PayAmount);
								}
								else
								{
									// Every type other than E, including an empty type from a
									// partner not found, is coded as C with the pickup location.
									PNbank = "";
									PNacc = "";
									ProductCode = ClassCommon.SetProductCode(frmMain.CompanyNo, Key2, "C", true, PNlocation, PayAmount);
								}

								// A row is built only when some tax value remains, or in one-time
								// mode where blank IDs are allowed.
								if (PNtax != "" || frmMain.Company1TimeTxn)
								{
									// The signatory is C only for product CCP and B otherwise. The
									// withholding pay type is always 3. The values parsed from the
									// 003 line are not used for these two columns.
									string whtsignatory = "B";
									if (ProductCode == "CCP")
										whtsignatory = "C";
									string whtpaytype = "3";
									// The ID comes from lngRecNo, which the caller starts at 0. It
									// rises only when a row is actually added, so added rows are
									// numbered 0, 1, 2 in file order.
									newdsRow["ID"] = lngRecNo;
									newdsRow["BatchNo"] = intBatchNo;
									newdsRow["ProductCode"] = ProductCode;
									// In one-time mode a blank tax ID is stored as ONE TIME in
									// PNcode.
									if (PNtax != "")
										newdsRow["PNcode"] = PNtax;
									else									
										newdsRow["PNcode"] = "ONE TIME";
									// Columns take the shifted locals: PNtax gets PNtax_type and
									// PNtax_type gets TaxType, matching the overlay from the
									// partner tables.
									newdsRow["PNtax"] = PNtax_type;
									newdsRow["PNtax_type"] = TaxType;
									newdsRow["PNname_th"] = PNname_th;
									newdsRow["PNname_en"] = PNname_en;
									newdsRow["PNaddress1"] = PNaddress1;
									newdsRow["PNaddress2"] = PNaddress2;
									newdsRow["PNaddress3"] = PNaddress3;
									newdsRow["AltWhtName"] = AltWhtName;
									newdsRow["AltWhtaddress1"] = AltWhtaddress1;
									newdsRow["AltWhtaddress2"] = AltWhtaddress2;
									newdsRow["AltWhtaddress3"] = AltWhtaddress3;
									newdsRow["PNemail"] = PNemail;
									newdsRow["PNfax"] = PNfax;
									newdsRow["PNmobile"] = PNmobile;
									newdsRow["PNadvice"] = PNadvice;
									newdsRow["PNbank"] = PNbank;
									newdsRow["PNacc"] = PNacc;
									newdsRow["PNcharge"] = PNcharge;
									newdsRow["PNlocation"] = PNlocation;
									newdsRow["PNdelivery"] = PNdelivery;
									newdsRow["PNexchangeDocs"] = PNexchangeDocs;
									newdsRow["CrtPresent"] = CrtPresent;
									newdsRow["InvPresent"] = InvPresent;
									newdsRow["WhtPresent"] = WhtPresent;
									newdsRow["PayAmount"] = PayAmount;
									newdsRow["WhtTotal"] = WhtTotal;
									newdsRow["WhtTotalAmount"] = WhtTotalAmount;
									newdsRow["InvTotal"] = InvTotal;
									newdsRow["InvTotalAmount"] = InvTotalAmount;
									newdsRow["CustRef"] = CustRef;
									newdsRow["CustRemark"] = CustRemark;
									newdsRow["PaymentTypeCode"] = PaymentTypeCode;
									newdsRow["ServicesType"] = ServicesType;
									newdsRow["WHTRunNo"] = WHTRunNo;
									newdsRow["WHTSeqNo"] = WHTSeqNo;
									newdsRow["WHTSignatory"] = whtsignatory;
									newdsRow["WHTPayType"] = whtpaytype;
									newdsRow["WHTRemark"] = WHTRemark;
									newdsRow["WHTDeductDate"] = WHTDeductDate;
									newdsRow["Remark"] = remark;
									newdsRow["Pay_Type"] = Paytype;
									// txnNo is set before the add decision, so later 005 and 006
									// lines carry this ID whether or not the row is added.
									txnNo = lngRecNo;
									// Outside one-time mode only beneficiaries matched to a
									// partner, with PNcode still set, are added. In one-time mode
									// every completed beneficiary is added.
									if (!frmMain.Company1TimeTxn)
									{
										if (PNcode != "")
										{
											lngRecNo++;
											dsSource.Tables["TXN"].Rows.Add(newdsRow);
										}
									}
									else
									{
										lngRecNo++;
										dsSource.Tables["TXN"].Rows.Add(newdsRow);
									}
									// Clearing txtDone here stops the TXN block from running again
									// for the following lines.
									txtDone = false;
								}
							}
						}
						catch (Exception ex)
						{
							// The line's error is appended with its line number, the column in h
							// and the field text in at, then parsing moves on to the next line.
							// Line breaks in the message are flattened so each error stays on one
							// line.
							string strEx = ex.Message;
							strEx = strEx.Replace("\r\n", " ");
							if (strError == "")
							{
								strError = strError + txtFilePath + "\r\n";
								strError = strError + " => Error : Line No. " + y
										 + "  Col. No. = " + h + " [" + at + "]  "
										 + strEx + "\r\n";
							}
							else
							{
								strError = strError + " => Error : Line No. " + y
										 + "  Col. No. = " + h + " [" + at + "]  "
										 + strEx + "\r\n";
							}
							bolDone = false;
						}
						this.Action = "READROW";
						// Post-increment reports the current line and then advances y. The next
						// line's first report repeats the same number.
						bgwork.ReportProgress(y++);
					}
				} while (!txtRead.EndOfStream);
				// Reached only when the loop finishes. The FileStream is closed through the
				// reader.
				txtRead.Close();
			}
			catch (Exception ex)
			{
				// Catches failures outside single-line parsing, such as opening the file or
				// converting Key1. These are reported with the transaction counter instead of a
				// column.
				string strEx = ex.Message;
				strEx = strEx.Replace("\r\n", " ");
				if (strError == "")
				{
					strError = strError + txtFilePath + "\r\n";
					strError = strError + " => Error : Line No. " + y
									 + "  Txn. No. = " + lngRecNo + "   "
									 + strEx + "\r\n";
				}
				else
				{
					strError = strError + " => Error : Line No. " + y
									 + "  Txn. No. = " + lngRecNo + "   "
									 + strEx + "\r\n";
				}
				bolDone = false;
			}
			finally
			{
				// Final row report with the last y value, sent on success and on failure alike.
				this.Action = "READROW";
				bgwork.ReportProgress(y);
			}
			return bolDone;
		}

		/// <summary>
		/// Returns a trimmed 1-based slice of rLength characters from rPosition. It returns an
		/// empty string when the line ends before rPosition.
		/// </summary>
		private string GetStringAt(string rLine, int rPosition, int rLength)
		{
			string sResult = "";
			// The first two branches take the full length: the line reaches past the field, or the
			// field ends exactly on the last character.
			if (rLine.Length >= rPosition)
			{
				if (rLine.Length >= rPosition + rLength)
				{
					sResult = rLine.Substring(rPosition - 1, rLength);
				}
				else if (rLine.Length == (rPosition + (rLength - 1)))
				{
					sResult = rLine.Substring(rPosition - 1, rLength);
				}
				else
				{
					// In every other case this takes Length minus rPosition characters from the
					// start position. For example, a 10-character line read at position 8 gives 2
					// characters.
					sResult = rLine.Substring(rPosition - 1, rLine.Length - rPosition);
				}
			}
			return sResult.Trim();
		}

		/// <summary>
		/// Counts lines by calling ReadLine until it returns null, with the same encoding rules as
		/// ReadPs1. Any exception is swallowed and whatever was counted so far is returned.
		/// </summary>
		private Int32 CountLineTXT(string strFile, string strEncodingRead)
		{
			Int32 intLine = 0;
			if (System.IO.File.Exists(strFile) && strFile != "")
			{
				try
				{
					System.IO.FileStream fs = new System.IO.FileStream(strFile, System.IO.FileMode.Open);
					System.IO.StreamReader txtRead;
					switch (strEncodingRead.ToLower())
					{
						case "ascii":
							txtRead = new System.IO.StreamReader(fs, Encoding.ASCII);
							break;
						case "unicode":
							txtRead = new System.IO.StreamReader(fs, Encoding.Unicode);
							break;
						case "utf32":
							txtRead = new System.IO.StreamReader(fs, Encoding.UTF32);
							break;
						case "utf7":
							txtRead = new System.IO.StreamReader(fs, Encoding.UTF7);
							break;
						case "utf8":
							txtRead = new System.IO.StreamReader(fs, Encoding.UTF8);
							break;
						default:
							try
							{
								Encoding encoding = System.Text.Encoding.GetEncoding(strEncodingRead);
								txtRead = new System.IO.StreamReader(fs, encoding);
							}
							catch (Exception ex)
							{
								string strEx = ex.Message.ToString();
								txtRead = new System.IO.StreamReader(fs, Encoding.Default);
							}
							break;
					}
					try
					{
						string strReadLine = "";
						// The increment also runs for the final null read, so the result is the
						// number of lines plus one: 4 for a 3-line file, 1 for an empty file.
						do
						{
							strReadLine = txtRead.ReadLine();
							intLine = intLine + 1;
						}
						while (strReadLine != null);
						txtRead.Close();
						fs.Close();
					}
					catch (Exception ex)
					{
						// On a read error the reader and stream stay open, and the partial count
						// is still returned.
						string strEx = ex.Message;
					}
				}
				catch (Exception ex)
				{
					string strEx = ex.Message;
				}
			}
			return intLine;
		}

		/// <summary>
		/// Returns true for null-free numeric primitives and Boolean. Otherwise it returns true
		/// only if Double.Parse under the current culture accepts the text. DateTime is always
		/// false.
		/// </summary>
		public static bool IsNumeric(Object Expression)
		{
			if (Expression == null || Expression is DateTime)
				return false;

			if (Expression is Int16 || Expression is Int32 || Expression is Int64 || Expression is Decimal || Expression is Single || Expression is Double || Expression is Boolean)
				return true;

			// Strings are parsed directly and other objects through ToString, so for example the
			// text 3 or a char 7 counts as numeric.
			try
			{
				if (Expression is string)
					Double.Parse(Expression as string);
				else
					Double.Parse(Expression.ToString());
				return true;
			}
			catch { } // just dismiss errors but return false

			return false;

		}

		/// <summary>
		/// Releases a COM object reference and forces a garbage collection. A non-COM argument
		/// makes ReleaseComObject throw and produces the message box.
		/// </summary>
		private void releaseObject(object obj)
		{
			try
			{
				System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
				// This only clears the local parameter. The caller's variable still refers to the
				// object.
				obj = null;
			}
			catch (Exception ex)
			{
				obj = null;
				MessageBox.Show("Unable to release the Object " + ex.ToString());
			}
			finally
			{
				System.GC.Collect();
			}
		}

		/// <summary>
		/// Turns day/month/year text into a DateTime and moves the year between eras according to
		/// frmMain.ERA. It returns DateTime.MinValue when parsing fails.
		/// </summary>
		private System.DateTime ERA_formatRead(string yourDate)
		{
			CultureInfo culture = new CultureInfo("en-US");
			CultureInfo cultureTH = new CultureInfo("th-TH");

			string stCultureDate = "";

			// Month names come from frmMain.cultureERA, so the rebuilt text depends on that
			// culture's calendar.
			DateTimeFormatInfo format = frmMain.cultureERA.DateTimeFormat;

			int i = 0;
			// Only the first three slash-separated parts are used. A numeric month is swapped for
			// its name so the parse below does not depend on the day/month order.
			string[] stFormates = yourDate.Split(new char[] { '/' });
			foreach (string stFormate in stFormates)
			{
				i++;
				if (i == 1)
					stCultureDate = stFormate;

				if (i == 2)
				{
					// A month such as 03 becomes GetMonthName(3). A month of 00 passes IsNumeric,
					// and GetMonthName rejects it; since this runs outside the try below, the
					// exception reaches the caller.
					if (IsNumeric(stFormate))
						stCultureDate = stCultureDate + "/" + format.GetMonthName(int.Parse(stFormate));
					else
						stCultureDate = stCultureDate + "/" + stFormate;
				}

				if (i == 3)
					stCultureDate = stCultureDate + "/" + stFormate;
			}
			DateTime dteResult = DateTime.MinValue;

			string strNow;
			Int16 intNow;
			DateTime cultureDateTime;

			string strTHNow;
			Int16 intTHNow;
			DateTime cultureTHDateTime;

			int iDiff = 0;
			try
			{
				// string.Format leaves a string argument unchanged, so Convert.ToDateTime parses
				// stCultureDate itself under the thread's current culture.
				dteResult = System.Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", stCultureDate, culture));
				// In A.D. mode a year more than 500 above the current year, counted in the
				// invariant calendar, is treated as belonging to the other era. It is shifted back
				// by frmMain.DiffERA years.
				if (frmMain.ERA == "A.D.")
				{
					strNow = DateTime.Now.ToString("yyyy", CultureInfo.InvariantCulture);
					intNow = System.Convert.ToInt16(strNow);
					cultureDateTime = System.Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", stCultureDate, culture));
					iDiff = cultureDateTime.Year - intNow;
					if (iDiff > 500)
					{
						dteResult = cultureDateTime.AddYears(-frmMain.DiffERA);
					}
				}
				else if (frmMain.ERA == "B.E.")
				{
					// In B.E. mode the current year is taken in the th-TH calendar. A parsed year
					// less than 500 below it is shifted forward by DiffERA.
					strTHNow = DateTime.Now.ToString("yyyy", cultureTH);
					intTHNow = System.Convert.ToInt16(strTHNow);
					cultureTHDateTime = System.Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", stCultureDate, culture));
					iDiff = intTHNow - cultureTHDateTime.Year;
					if (iDiff < 500)
					{
						dteResult = cultureTHDateTime.AddYears(frmMain.DiffERA);
					}
				}
			}
			catch
			{

			}
			// When the parse fails the catch leaves dteResult at DateTime.MinValue, and that value
			// is stored in the tables.
			return dteResult;
		}

		/// <summary>
		/// Returns the raw, untrimmed slice of intLength characters starting at 1-based column
		/// intStart, cut short at the end of the line.
		/// </summary>
		private string getDataAt(string strLine, int intStart, int intLength, ref int intAt, string strVarName, ref string strVar)
		{
			string result = "";
			// Side effect: intAt and strVar always record the column and field name, and then name
			// = value. After a failure the caller's h and at point to the last field read.
			intAt = intStart;
			strVar = strVarName;
			// Example: a 100-character line read at 95 for 10 is too short for the full field, so
			// Substring(94, 6) returns columns 95 to 100. A start past the end gives an empty
			// string.
			if (strLine.Length >= intStart)
			{
				if (strLine.Length >= (intStart - 1 + intLength))
					result = strLine.Substring(intStart - 1, intLength);
				else
					result = strLine.Substring(intStart - 1, (strLine.Length - (intStart - 1)));
			}
			else
				result = "";
			strVar = strVar + " = " + result;
			return result;
		}

		/// <summary>
		/// Maps pay type, bank and pickup location to a product code. It returns an empty string
		/// for an E payment with no bank, for any type other than E or C, and when SetProductCode
		/// throws.
		/// </summary>
		private string SetUp_ProductCode(string PayType, string BankCode, string PickupLocation, decimal PayAmount)
		{
			string result = "";
			try
			{
				// Bank 014 calls SetProductCode with the flag true, bank 111 returns PPY directly,
				// and other banks call it with the flag false.
				if (PayType.ToUpper() == "E")
				{
					if (BankCode != "")
					{
						if (BankCode == "014")    // BAHTNET
							result = ClassCommon.SetProductCode(frmMain.CompanyNo, Key2, PayType, true, "", PayAmount);
						else if (BankCode == "111")   // PPROMS New Account
							result = "PPY";
						else                        // Z60+
							result = ClassCommon.SetProductCode(frmMain.CompanyNo, Key2, PayType, false, "", PayAmount);
					}
					else
						result = "";
				}
				else if (PayType.ToUpper() == "C")
				{
					// C payments pass the pickup location. The flag is false here, while the C
					// branch of the TXN block passes true.
					result = ClassCommon.SetProductCode(frmMain.CompanyNo, Key2, PayType, false, PickupLocation, PayAmount);
				}
			}
			catch
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Looks up the comma-separated allowed account lengths for a bank code. It returns true
		/// when the account's length equals any of them.
		/// </summary>
		private bool Check_BankLength(string BankCode, string yourAccountNo)
		{
			bool RetVal = false;
			string strLength = "";
			try
			{
				S1.Business.blBANKCODE blBankCode = new S1.Business.blBANKCODE();
				DataTable dtBankCode = new DataTable();
				// When the bank is not found, or its length column is null, strLength stays empty.
				dtBankCode = blBankCode.SelectByPkBankCode(BankCode);
				if (dtBankCode.Rows.Count > 0)
				{
					DataRow drBankCode = dtBankCode.Rows[0];
					if (drBankCode["BANK_AccLength"] != System.DBNull.Value)
						strLength = drBankCode["BANK_AccLength"].ToString();
				}

				// An empty strLength splits into one empty entry, which Convert.ToInt16 rejects.
				// The catch then returns false, as for an unknown bank.
				string[] arrFile = strLength.Split(new string[] { "," }, StringSplitOptions.None);
				foreach (string name in arrFile)
				{
					// Example: lengths 10,12 and a 12-character account give true. An entry that
					// does not convert stops the loop, but a match found before it stands.
					if (yourAccountNo.Length == System.Convert.ToInt16(name))
						RetVal = true;
				}
			}
			catch
			{

			}
			return RetVal;
		}
	}
}
