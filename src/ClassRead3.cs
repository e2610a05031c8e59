/*
 * Reads payment-return files on the BackgroundWorker's thread and gathers their records into the
 * PaymentStatus table of dsSource, while driving three progress bars and labels for files, lines
 * and rows. DoWork dispatches on strExtension to ReadFILE, which walks SourceFile and hands each
 * existing path to ReadCSV, ReadMEA or ReadTXT, chosen by extension and by whether any line
 * contains a pipe. Each reader first sizes its progress bar with a counting pass, then parses
 * records and keeps one only when SelectByPkComAccUser_AccNo returns rows for the company,
 * logged-on user and account. The readers share the progress counters, Action, bolDone and
 * strError with the UI handlers, so SourceFile, strExtension, strEncodingRead, ComCode and
 * ComAccount must be set before bgwork is started.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Data.SqlClient;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.VisualBasic;
using S1.Business;
using Microsoft.VisualBasic.FileIO;
using Microsoft.VisualBasic.CompilerServices;

namespace EldaNex
{
	/// <summary>
	/// Holds both the parsing state and the UI controls it reports to, so a single instance serves
	/// one read run at a time.
	/// </summary>
	class ClassRead3
	{
		/// <summary>
		/// Each numerator/denominator pair becomes the Minimum/Maximum of its progress bar in
		/// bgwork_ProgressChanged; ReadFILE zeroes all six before setting the denominators it
		/// knows.
		/// </summary>
		public int numeratorFILE;
		public int denominatorFILE;

		public int numeratorTABLE;
		public int denominatorTABLE;

		public int numeratorROW;
		public int denominatorROW;

		/// <summary>
		/// Full paths to read, in order; ReadFILE skips blank entries and paths that do not exist.
		/// </summary>
		public string[] SourceFile;

		/// <summary>
		/// Copy of the current culture, used by the readers to turn a two-digit month into a month
		/// name before building a "dd/MonthName/yyyy" string.
		/// </summary>
		System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name);

		/// <summary>
		/// Output of a run: the readers add rows to its PaymentStatus table, which the first kept
		/// record creates, and RunWorkerCompleted checks that table to decide whether saving is
		/// offered.
		/// </summary>
		public System.Data.DataSet dsSource = new System.Data.DataSet("DataSetName");

		/// <summary>
		/// Only "PAY_RETURN" (compared case-insensitively) makes DoWork read anything.
		/// </summary>
		public string strExtension = "";
		/// <summary>
		/// Set by ReadFILE to the last path segment of the current file and shown in the table
		/// label.
		/// </summary>
		public string strFileName = "";

		/// <summary>
		/// Shown in the row label; ReadFILE sets it to the table name once reading ends, and a
		/// failed run clears it.
		/// </summary>
		public string strTableName = "";

		/// <summary>
		/// ComCode fills COMcode on every row and is overridden only by a TXT header; ComAccount is
		/// the DebitAccount for TXT rows, while CSV and MEA take the account from field 4.
		/// </summary>
		public string ComCode = "";
		public string ComAccount = "";

		public string dataSource = "";

		System.DateTime startTime = System.DateTime.Now;
		System.DateTime endTime = System.DateTime.Now;

		/// <summary>
		/// Runs ReadFILE off the UI thread; its ProgressChanged handler is the only place the bars
		/// and labels are updated.
		/// </summary>
		public BackgroundWorker bgwork = new BackgroundWorker();

		/// <summary>
		/// Public so a caller can replace them with controls on its form; BeginInvoke on a control
		/// throws if its window handle has not been created.
		/// </summary>
		public ProgressBar senderProgressBarFile = new ProgressBar();
		public ProgressBar senderProgressBarTable = new ProgressBar();
		public ProgressBar senderProgressBarRow = new ProgressBar();

		public Label senderCountFile = new Label();
		public Label senderCountTable = new Label();
		public Label senderCountRow = new Label();

		public Label senderTimeSpanFile = new Label();
		public Label senderTimeSpanTable = new Label();
		public Label senderTimeSpanRow = new Label();

		public Button senderOK = new Button();
		public Button senderCancel = new Button();

		/// <summary>
		/// Selects which bar and label a progress report updates: "READFILE", "READTABLE" or
		/// "READROW".
		/// </summary>
		public string Action = "";
		/// <summary>
		/// True until a reader records a failure; because the readers return this field and never
		/// set it back to true, one failed file leaves the whole run marked failed.
		/// </summary>
		public bool bolDone = true;
		/// <summary>
		/// Accumulates one message per failure across all files; RunWorkerCompleted shows it when
		/// bolDone is false.
		/// </summary>
		string strError = "";
		/// <summary>
		/// Encoding name for every reader: "ascii", "unicode", "utf32", "utf7" and "utf8" match
		/// case-insensitively, any other name goes to Encoding.GetEncoding, and a name it rejects
		/// falls back to Encoding.Default.
		/// </summary>
		public string strEncodingRead = "";

		/// <summary>
		/// Leaves both buttons disabled and all bars scaled 0 to 100 until the first progress
		/// report rescales them.
		/// </summary>
		public ClassRead3()
		{
			senderOK.Enabled = false;
			senderCancel.Enabled = false;

			numeratorFILE = 0;
			denominatorFILE = 100;

			numeratorTABLE = 0;
			denominatorTABLE = 100;

			numeratorROW = 0;
			denominatorROW = 100;

			// ReportProgress throws InvalidOperationException unless this is true, and every
			// reader calls it.
			bgwork.WorkerReportsProgress = true;
			bgwork.DoWork += new DoWorkEventHandler(bgwork_DoWork);
			bgwork.ProgressChanged += new ProgressChangedEventHandler(bgwork_ProgressChanged);
			bgwork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwork_RunWorkerCompleted);
		}
		

		/// <summary>
		/// With bolDone true, OK becomes "SAVE" only when at least one row was kept; otherwise the
		/// user can only close. On failure the collected errors are shown and both buttons are
		/// enabled again.
		/// </summary>
		private void bgwork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			System.Threading.Thread.Sleep(10);

			if (bolDone == true)
			{
				if (dsSource.Tables.Contains("PaymentStatus") == true)
				{
					senderOK.Text = "SAVE";
					senderOK.Enabled = true;
					senderCancel.Enabled = true;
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
				strTableName = "";

				senderOK.Enabled = true;
				senderCancel.Enabled = true;

				System.Windows.Forms.MessageBox.Show(strError, "Read File", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// ReportProgress posts this event asynchronously, so the Action, numerator and denominator
		/// values read here are those current when it runs, not when the report was made. Buttons
		/// stay disabled while reports arrive.
		/// </summary>
		private void bgwork_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			endTime = System.DateTime.Now;
			System.TimeSpan diffresult = endTime.Subtract(startTime);

			senderOK.Enabled = false;
			senderCancel.Enabled = false;

			if (Action == "READFILE")
			{
				// e.ProgressPercentage carries a raw count, not a percentage, which is why the
				// bar's Maximum is set to the denominator instead of 100.
				senderProgressBarFile.BeginInvoke(new Action(() =>
				{
					// A report arriving while the bar is already full resets it: with numerator 0
					// and three files, a bar at 3 of 3 goes back to 0 of 3.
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
						// Rescales the bar to numerator..denominator, pinning it at the
						// denominator when the numerator exceeds it.
						senderProgressBarFile.Step = 1;
						senderProgressBarFile.Minimum = numeratorFILE;
						senderProgressBarFile.Maximum = denominatorFILE;
						if (numeratorFILE > denominatorFILE)
						{
							senderProgressBarFile.Value = denominatorFILE;
						}
						else
						{
							// Setting Value outside Minimum..Maximum throws
							// ArgumentOutOfRangeException; the catch shows 0 in that case.
							try
							{
								senderProgressBarFile.Value = e.ProgressPercentage;
							}
							catch (Exception ex)
							{
								string strError = ex.Message;
								senderProgressBarFile.Value = 0;
							}
						}
					}
				}));

				senderCountFile.BeginInvoke(new Action(() =>
			   {
				   // The "#,##0" format adds group separators, e.g. 1234 shows as "1,234".
				   senderCountFile.Text = "Read " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominatorFILE) + " files.";
			   }));

				diffresult = endTime.Subtract(startTime);
			}
			else if (Action == "READTABLE")
			{
				senderProgressBarTable.BeginInvoke(new Action(() =>
				{
					if (senderProgressBarTable.Value == senderProgressBarTable.Maximum)
					{
						if (numeratorTABLE == 0)
						{
							senderProgressBarTable.Value = numeratorTABLE;
							senderProgressBarTable.Maximum = denominatorTABLE;
						}
						else
						{
							senderProgressBarTable.Value = senderProgressBarTable.Maximum;
						}
					}
					else
					{
						senderProgressBarTable.Step = 1;
						senderProgressBarTable.Minimum = numeratorTABLE;
						senderProgressBarTable.Maximum = denominatorTABLE;
						if (numeratorTABLE > denominatorTABLE)
						{
							senderProgressBarTable.Value = denominatorTABLE;
						}
						else
						{
							try
							{
								senderProgressBarTable.Value = e.ProgressPercentage;
							}
							catch (Exception ex)
							{
								string strError = ex.Message;
								senderProgressBarTable.Value = 0;
							}
						}
					}
				}));

				senderCountTable.BeginInvoke(new Action(() =>
				{
					// Shows the current file name with its line count, e.g. "[name.txt] 12 of 40
					// lines.".
					senderCountTable.Text = "[" + strFileName + "] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominatorTABLE) + " lines.";
				}));

				diffresult = endTime.Subtract(startTime);
			}
			else if (Action == "READROW")
			{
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
								string strError = ex.Message;
								senderProgressBarRow.Value = 0;
							}
						}
					}
				}));

				senderCountRow.BeginInvoke(new Action(() =>
				{
					// After ReadFILE finishes, this shows the total number of rows kept in
					// PaymentStatus, reported with a count of 0.
					senderCountRow.Text = "[" + strTableName + "] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominatorROW) + " rows.";
				}));

				diffresult = endTime.Subtract(startTime);
			}
		}

		/// <summary>
		/// Records the start time; any extension other than PAY_RETURN completes without reading
		/// and leaves bolDone as the previous run left it.
		/// </summary>
		private void bgwork_DoWork(object sender, DoWorkEventArgs e)
		{
			startTime = System.DateTime.Now;

			switch (strExtension.ToUpper())
			{
				case "PAY_RETURN":
					ReadFILE();
					break;
			}
		}


		/// <summary>
		/// Walks SourceFile, dispatching each file to one reader and sharing one lngRecNo across
		/// all of them, so the ID primary key keeps increasing from file to file. Returns bolDone,
		/// which is false when any file failed.
		/// </summary>
		private bool ReadFILE()
		{
			bolDone = true;
			strError = "";

			int i = 0;
			long lngRecNo = 0;

			try
			{
				numeratorFILE = 0;
				denominatorFILE = 0;

				numeratorTABLE = 0;
				denominatorTABLE = 0;

				numeratorROW = 0;
				denominatorROW = 0;

				// The file denominator counts every entry, while i only counts files that exist,
				// so missing paths keep the bar short of full.
				denominatorFILE = SourceFile.Length;

				Action = "READFILE";
				bgwork.ReportProgress(i);

				foreach (string SelectedPath in SourceFile)
				{
					strFileName = SelectedPath;
					// Keeps only the last backslash-separated segment, e.g. "dir\sub\ret.txt"
					// gives "ret.txt".
					string[] Dir = SelectedPath.Split('\\');
					foreach (string f in Dir)
					{
						strFileName = f;
					}
					Action = "READFILE";
					bgwork.ReportProgress(i);

					if (System.IO.File.Exists(SelectedPath) && SelectedPath != "")
					{
						Action = "READFILE";
						bgwork.ReportProgress(i);

						if (System.IO.File.Exists(SelectedPath) && SelectedPath != "")
						{
							// ".CSV" in any letter case wins first; otherwise a file with at least
							// one line containing a pipe is read as pipe-delimited by ReadMEA, and
							// anything else as fixed-width text by ReadTXT.
							if (System.IO.Path.GetExtension(SelectedPath).ToUpper() == ".CSV")
							{
								bolDone = ReadCSV(SelectedPath, ref lngRecNo);
							}
							else if (CheckTXTmea(SelectedPath, strEncodingRead) > 0)
							{
								bolDone = ReadMEA(SelectedPath, ref lngRecNo);
							}
							else
							{
								bolDone = ReadTXT(SelectedPath, ref lngRecNo);
							}
						}

						// Counted only after the reader returns, so the file label shows files
						// finished.
						i += 1;
						Action = "READFILE";
						bgwork.ReportProgress(i);
						System.Threading.Thread.Sleep(10);
					}
				}
			}
			catch (Exception ex)
			{
				// The message is recorded and the exception rethrown; BackgroundWorker then
				// completes with the exception in e.Error, while the finally block below still
				// runs first.
				string strError = ex.Message;
				this.strError = this.strError + strTableName + " => Error : " + "\n\t" + strError + "\n";
				bolDone = false;

				throw;
			}
			finally
			{
				Action = "READFILE";
				bgwork.ReportProgress(i);

				// When no row was kept, Tables["PaymentStatus"] returns null and the
				// NullReferenceException is swallowed, leaving strTableName and denominatorROW
				// unchanged.
				try
				{
					strTableName = dsSource.Tables["PaymentStatus"].TableName;
					denominatorROW = dsSource.Tables["PaymentStatus"].Rows.Count;
				}
				catch
				{ }

				// Switches the last report to the row bar so it shows the total rows kept.
				Action = "READROW";
				bgwork.ReportProgress(0);

			}
			return bolDone;
		}

		/// <summary>
		/// Reads a fixed-width file: the first line is a header starting "500" that supplies the
		/// company code, product, batch and value date, and later lines starting "510" are detail
		/// records. Positions passed to GetStringAt are 1-based.
		/// </summary>
		private bool ReadTXT(string strFile, ref long lngRecNo)
		{
			int i = 0;
			long CompanyNo = 0;

			// Header values persist across the detail loop, so every detail row of the file
			// carries them.
			string ComCode = this.ComCode;
			string ProductType = "";
			DateTime ValueDate = DateTime.MinValue;
			string AccountNo = this.ComAccount;
			decimal Amount = 0;
			string BeneName = "";
			string BankDest = "";
			string BranchDest = "";
			string RecvAcc = "";
			string ChkNo = "";
			string PickupStatus = "";
			string StatusDetail = "";
			string BatchRef = "";
			string CustomerRef = "";
			string WhtSerialNo = "";
			string DeliveryMode = "";

			try
			{
				int RowNo = 0;
				FileInfo info = new FileInfo(strFile);
				// CountLineTXT returns the line count plus one, which matches the loop below
				// because it also reports once for the final null read.
				int Rcount = CountLineTXT(strFile, this.strEncodingRead);
				i = 0;

				denominatorTABLE = Rcount;
				FileStream fs = new FileStream(strFile, FileMode.Open);
				StreamReader reader;
				// Same encoding choice as the other readers; the StreamReader owns the FileStream
				// opened just above.
				switch (this.strEncodingRead.ToLower())
				{
					case "ascii":
						reader = new StreamReader((Stream)fs, Encoding.ASCII);
						break;
					case "unicode":
						reader = new StreamReader((Stream)fs, Encoding.Unicode);
						break;
					case "utf32":
						reader = new StreamReader((Stream)fs, Encoding.UTF32);
						break;
					case "utf7":
						reader = new StreamReader((Stream)fs, Encoding.UTF7);
						break;
					case "utf8":
						reader = new StreamReader((Stream)fs, Encoding.UTF8);
						break;
					default:
						try
						{
							var encoding = Encoding.GetEncoding(this.strEncodingRead);
							reader = new StreamReader((Stream)fs, encoding);
						}
						catch (Exception ex)
						{
							string errEncoding = ex.Message.ToString();
							reader = new StreamReader((Stream)fs, Encoding.Default);
						}
						break;
				}

				bool isdata = false;
				string strLine = "";
				try
				{
					// Each pass reports i before incrementing it, so for a three-line file the
					// reports are 0 to 3 and the finally block reports 4.
					do
					{
						Action = "READTABLE";
						bgwork.ReportProgress(i++);

						RowNo += 1;
						strLine = reader.ReadLine();
						if (!(strLine == null))
						{
							if (RowNo == 1)
							{
								// A first line shorter than three characters makes Substring
								// throw, which the inner catch records against row 2.
								if (strLine.Substring(0, 3) == "500")
								{
									string strComCode = GetStringAt(strLine, 50, 12);
									ComCode = GetStringAt(strLine, 50, 12);
									ProductType = GetStringAt(strLine, 62, 70);
									BatchRef = GetStringAt(strLine, 152, 35);
									// Year is taken from 187-190, month from 191-192 and day from
									// 193-194, then rebuilt as "dd/MonthName/yyyy"; a month
									// outside 1-12 makes GetMonthName throw.
									string strDate = GetStringAt(strLine, 193, 2) + "/" + culture.DateTimeFormat.GetMonthName(Convert.ToInt16(GetStringAt(strLine, 191, 2))) + "/" + GetStringAt(strLine, 187, 4);
									// string.Format returns strDate unchanged because the argument
									// is a string, so Convert.ToDateTime parses it with the
									// current culture before it is re-emitted as "dd/MM/yyyy".
									strDate = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", strDate, frmMain.cultureERA)).ToString("dd/MM/yyyy");
									string strDateRead = (strDate);
									ValueDate = ERA_formatRead(strDateRead);
									blCOMPANY company = new blCOMPANY();
									DataTable dtCompany = new DataTable();
									// CompanyNo stays 0 when no company row matches or ComNo is
									// DBNull; that 0 is then passed to the account lookup.
									dtCompany = company.SelectByPkComcode(strComCode);

									if (dtCompany.Rows.Count > 0)
									{
										DataRow drCompany = dtCompany.Rows[0];
										if ((drCompany["ComNo"] != System.DBNull.Value))
										{
											CompanyNo = Convert.ToInt64(drCompany["ComNo"].ToString());
										}
									}
								}
							}
							else
							{
								// After the last line has been read EndOfStream is true, so the
								// final line of the file is never parsed as a detail record.
								if (reader.EndOfStream == false)
								{
									// Clears per-record values so a short line cannot inherit
									// fields from the previous record; BatchRef is cleared too, so
									// the header's batch reference does not reach the rows.
									Amount = 0;
									BeneName = "";
									BankDest = "";
									BranchDest = "";
									RecvAcc = "";
									ChkNo = "";
									PickupStatus = "";
									StatusDetail = "";
									BatchRef = "";
									CustomerRef = "";
									WhtSerialNo = "";
									DeliveryMode = "";
									if (strLine.Substring(0, 3) == "510")
									{
										// With a string argument the numeric format has no effect,
										// so Convert.ToDecimal parses the raw 16 characters;
										// dividing by 1000 turns "0000000001234500" into 1234.5.
										string strAmount = string.Format("{0:0,0.00}", GetStringAt(strLine, 7, 16));
										Amount = Convert.ToDecimal(strAmount);Amount = Amount / 1000;
										BeneName = GetStringAt(strLine, 48, 70);
										BankDest = GetStringAt(strLine, 163, 3);
										BranchDest = GetStringAt(strLine, 201, 4);
										RecvAcc = GetStringAt(strLine, 23, 25);
										ChkNo = GetStringAt(strLine, 362, 7);
										CustomerRef = GetStringAt(strLine, 369, 20);
										PickupStatus = GetStringAt(strLine, 221, 1);
										StatusDetail = GetStringAt(strLine, 222, 124);
										WhtSerialNo = GetStringAt(strLine, 389, 14);
										// Keeps the second underscore-separated part, e.g. "A_B_C"
										// becomes "B"; a value without an underscore is kept
										// whole.
										string[] refParts = CustomerRef.Split('_');
										int partNo = 0;
										foreach (string part in refParts)
										{
											partNo += 1;
											if (partNo == 2)
											{
												CustomerRef = part;
											}
										}
										// Only statuses "S" and "F" reach the account lookup; any
										// other status leaves isdata false and the record is
										// dropped.
										if (PickupStatus == "S" || PickupStatus == "F")
										{
											blCOMACCOUNTUSERID comAccUser = new blCOMACCOUNTUSERID();
											DataTable dtAccUser = new DataTable();
											dtAccUser.Clear();
											dtAccUser = comAccUser.SelectByPkComAccUser_AccNo(CompanyNo, frmMain.LogOnUserNo, AccountNo);
											if (dtAccUser.Rows.Count > 0)
											{
												isdata = true;
											}
										}

										if (isdata == true)
										{
											// Each reader builds this same schema when the table
											// is missing; since all of them append to one table, a
											// column change has to be made in all three.
											if (!(dsSource.Tables.Contains("PaymentStatus")))
											{
												DataTable dtStatus = dsSource.Tables.Add("PaymentStatus");
												DataColumn colID = dtStatus.Columns.Add("ID", typeof(int));
												dtStatus.Columns.Add("COMcode", typeof(string));
												dtStatus.Columns.Add("DebitAccount", typeof(string));
												dtStatus.Columns.Add("CustomerRef", typeof(string));
												dtStatus.Columns.Add("ValueDate", typeof(System.DateTime));
												dtStatus.Columns.Add("IssueDate", typeof(System.DateTime));
												dtStatus.Columns.Add("BatchRef", typeof(string));
												dtStatus.Columns.Add("ProductCode", typeof(string));
												dtStatus.Columns.Add("DeliveryMode", typeof(string));
												dtStatus.Columns.Add("ChequeNo", typeof(string));
												dtStatus.Columns.Add("PaymentAmount", typeof(decimal));
												dtStatus.Columns.Add("BeneficiaryName", typeof(string));
												dtStatus.Columns.Add("BenefBank", typeof(string));
												dtStatus.Columns.Add("BenefBranch", typeof(string));
												dtStatus.Columns.Add("BenefAccount", typeof(string));
												dtStatus.Columns.Add("PickupStatus", typeof(string));
												dtStatus.Columns.Add("PickupDate", typeof(System.DateTime));
												dtStatus.Columns.Add("LastStatus", typeof(string));
												dtStatus.Columns.Add("LastupdateStatus", typeof(System.DateTime));
												dtStatus.Columns.Add("StatusDetail", typeof(string));
												dtStatus.Columns.Add("WhtSerialNo", typeof(string));
												dtStatus.PrimaryKey = new DataColumn[]
												{ colID };
											}
											DataRow newRow = dsSource.Tables["PaymentStatus"].NewRow();
											// lngRecNo is passed by reference, so IDs continue
											// across files; a repeated ID would violate the
											// primary key and fail the file.
											newRow["ID"] = lngRecNo;
											newRow["COMcode"] = ComCode;
											newRow["DebitAccount"] = AccountNo;
											newRow["CustomerRef"] = CustomerRef;
											newRow["ValueDate"] = ValueDate;
											newRow["IssueDate"] = ValueDate;
											newRow["BatchRef"] = BatchRef;
											newRow["ProductCode"] = ProductType;
											newRow["DeliveryMode"] = DeliveryMode;
											newRow["ChequeNo"] = ChkNo;
											newRow["PaymentAmount"] = Amount;
											newRow["BeneficiaryName"] = BeneName;
											newRow["BenefBank"] = BankDest;
											newRow["BenefBranch"] = BranchDest;
											newRow["BenefAccount"] = RecvAcc;
											newRow["PickupStatus"] = PickupStatus;
											newRow["PickupDate"] = ValueDate;
											newRow["LastStatus"] = PickupStatus;
											newRow["LastupdateStatus"] = ValueDate;
											newRow["StatusDetail"] = StatusDetail;
											newRow["WhtSerialNo"] = WhtSerialNo;
											lngRecNo += 1;
											dsSource.Tables["PaymentStatus"].Rows.Add(newRow);
											// Reset so the next record must pass the status and
											// account checks again.
											isdata = false;
										}
									}
								}
								else if (strLine.Substring(0, 3) == "599")
								{
								}
							}
						}
					} while (!(strLine == null));
					reader.Close();
					fs.Close();
				}
				catch (Exception ex)
				{
					// Reports the failing line number and closes both readers; rows added before
					// the failure stay in dsSource.
					string strError2 = ex.Message;
					strError = this.strError + strFile + " ,row=" + (RowNo + 1).ToString() + " => Error : " + "\n\t" + strError2 + "\n";
					System.Windows.Forms.MessageBox.Show(ex.Message, "Read File", MessageBoxButtons.OK, MessageBoxIcon.Error);

					reader.Close();
					fs.Close();
					bolDone = false;
				}
			}
			catch (Exception ex)
			{
				string strError = ex.Message;
				this.strError = this.strError + strFile + " => Error : " + "\n\t" + strError + "\n";
				bolDone = false;
			}
			finally
			{
				// Final report brings the table bar to its denominator; the short sleep gives the
				// UI thread a chance to process queued reports.
				Action = "READTABLE";
				bgwork.ReportProgress(i);
				System.Threading.Thread.Sleep(10);
			}
			return bolDone;
		}

		/// <summary>
		/// Returns the trimmed substring at 1-based rPosition of up to rLength characters, or ""
		/// when the line is shorter than rPosition. For an 8-character date field, position 7 with
		/// length 2 takes the second branch and returns characters 7-8.
		/// </summary>
		private string GetStringAt(string rLine, int rPosition, int rLength)

		{
			string strResult = "";
			if (rLine.Length >= rPosition)
			{
				if (rLine.Length >= rPosition + rLength)
				{
					strResult = rLine.Substring((int)(rPosition - 1), (int)rLength);
				}
				else if (rLine.Length == rPosition + (rLength - 1))
				{
					strResult = rLine.Substring((int)(rPosition - 1), (int)rLength);
				}
				else
				{
					// Shorter lines take rLine.Length - rPosition characters, e.g. a 6-character
					// line at position 5 yields one character.
					strResult = rLine.Substring((int)(rPosition - 1), (int)(rLine.Length - rPosition));
				}
			}

			return strResult.Trim();
		}

		/// <summary>
		/// Reads a comma-separated file with quoted fields, treating every record, including the
		/// first, as data; fields are mapped by 1-based position and field 7 is ignored.
		/// </summary>
		private bool ReadCSV(string csvFilePath, ref long lngRecNo)
		{
			int i = 0;
			bool isdata = false;

			string ComCode = this.ComCode;
			string ProductType = "";

			string ValueDateRead = "";
			DateTime ValueDate = DateTime.MinValue;
			string IssueDateRead = "";
			DateTime IssueDate = DateTime.MinValue;

			string AccountNo = this.ComAccount;
			decimal Amount = 0;
			string BeneName = "";
			string BankDest = "";
			string BranchDest = "";
			string RecvAcc = "";
			string ChkNo = "";
			string PickupStatus = "";
			DateTime PickupDate = DateTime.MinValue;
			string LastStatus = "";
			DateTime LastUpdateStatus = DateTime.MinValue;
			string StatusDetail = "";
			string BatchRef = "";
			string CustomerRef = "";
			string WhtSerialNo = "";
			string DeliveryMode = "";
			try
			{

				// The counting pass makes the table bar's denominator equal to the number of
				// records the loop below reports.
				int Rcount = CountLineCSV(csvFilePath, this.strEncodingRead);
				i = 0;

				denominatorTABLE = Rcount;

				System.Text.Encoding encoding;
				switch (this.strEncodingRead.ToLower())
				{
					case "ascii":
						encoding = Encoding.ASCII;
						break;
					case "unicode":
						encoding = Encoding.Unicode;
						break;
					case "utf32":
						encoding = Encoding.UTF32;
						break;
					case "utf7":
						encoding = Encoding.UTF7;
						break;
					case "utf8":
						encoding = Encoding.UTF8;
						break;
					default:
						try
						{
							var encoding2 = Encoding.GetEncoding(this.strEncodingRead);
							encoding = encoding2;
						}
						catch (Exception ex)
						{
							string errEncoding = ex.Message.ToString();
							encoding = Encoding.Default;
						}
						break;
				}
				Action = "READTABLE";
				bgwork.ReportProgress(i);

				using (TextFieldParser csvReader = new TextFieldParser(csvFilePath, encoding))
				{
					csvReader.TextFieldType = FieldType.Delimited;
					csvReader.Delimiters = new string[] { "," };
					csvReader.HasFieldsEnclosedInQuotes = true;
					// Read rows from CSV file
					while (!csvReader.EndOfData)
					{
						Action = "READTABLE";
						bgwork.ReportProgress(i++);

						// Every field is reset per record, including AccountNo, so a record
						// missing field 4 is looked up with an empty account.
						ProductType = "";
						ValueDate = System.DateTime.MinValue;
						IssueDate = System.DateTime.MinValue;
						AccountNo = "";
						Amount = 0;
						BeneName = "";
						BankDest = "";
						BranchDest = "";
						RecvAcc = "";
						ChkNo = "";
						PickupStatus = "";
						PickupDate = System.DateTime.MinValue;
						LastStatus = "";
						LastUpdateStatus = System.DateTime.MinValue;
						StatusDetail = "";
						BatchRef = "";
						CustomerRef = "";
						WhtSerialNo = "";
						DeliveryMode = "";
						string[] fieldData = csvReader.ReadFields();
						// Later fields overwrite earlier ones: field 9 replaces the CustomerRef
						// from field 3, and field 17 replaces the BeneName from field 8 when
						// present.
						int fi = 1;
						foreach (string strData in fieldData)
						{
							switch (fi)
							{
								case 1:
									ProductType = strData;
									break;
								case 2:
									BatchRef = strData;
									break;
								case 3:
									CustomerRef = strData;
									break;
								case 4:
									AccountNo = strData;
									break;
								case 5:
									if (!(strData.Trim() == ""))
									{

										// Expects yyyyMMdd: characters 7-8 are the day, 5-6 the
										// month and 1-4 the year, joined as "dd/MonthName/yyyy"
										// for ERA_formatRead. Non-numeric month text makes
										// Convert.ToInt16 throw and ends reading this file.
										string Date1 = GetStringAt(strData, 7, 2) + "/" + culture.DateTimeFormat.GetMonthName(Convert.ToInt16(GetStringAt(strData, 5, 2))) + "/" + GetStringAt(strData, 1, 4);
										ValueDateRead = (Date1);
										ValueDate = ERA_formatRead(ValueDateRead);
									}

									break;
								case 6:
									if (!(strData.Trim() == ""))
									{
										string Date2 = GetStringAt(strData, 7, 2) + "/" + culture.DateTimeFormat.GetMonthName(Convert.ToInt16(GetStringAt(strData, 5, 2))) + "/" + GetStringAt(strData, 1, 4);
										IssueDateRead = (Date2);
										IssueDate = ERA_formatRead(IssueDateRead);

									}
									break;
								case 8:
									BeneName = strData;
									break;
								case 9:
									CustomerRef = strData;
									string[] refParts = CustomerRef.Split('_');
									int partNo = 0;
									foreach (string part in refParts)
									{
										partNo += 1;
										if (partNo == 2)
										{
											CustomerRef = part;
										}
									}
									break;
								case 10:
									ChkNo = strData;
									break;
								case 11:
									// The format leaves a string argument unchanged, so
									// Convert.ToDecimal parses field 11 with the current culture
									// and no scaling, unlike the TXT reader.
									string strAmount = string.Format("{0:0,0.00}", strData);
									
									Amount = Convert.ToDecimal(strAmount);

									break;
								case 12:
									DeliveryMode = strData;
									break;
								case 13:
									PickupStatus = strData;
									break;
								case 14:
									if (!(strData.Trim() == ""))
									{
										string Date3 = GetStringAt(strData, 7, 2) + "/" + culture.DateTimeFormat.GetMonthName(Convert.ToInt16(GetStringAt(strData, 5, 2))) + "/" + GetStringAt(strData, 1, 4);
										PickupDate = ERA_formatRead(Date3);
									}
									break;
								case 15:
									LastStatus = strData;
									break;
								case 16:
									if (!(strData.Trim() == ""))
									{
										string Date4 = GetStringAt(strData, 7, 2) + "/" + culture.DateTimeFormat.GetMonthName(Convert.ToInt16(GetStringAt(strData, 5, 2))) + "/" + GetStringAt(strData, 1, 4);
										LastUpdateStatus = ERA_formatRead(Date4);
									}
									break;
								case 17:
									BeneName = strData;
									break;
								case 18:
									WhtSerialNo = strData;
									break;
							}
							fi += 1;
						}

						// Only records with a last status are checked against the account lookup,
						// using frmMain.CompanyNo instead of a header value.
						if (LastStatus != "")
						{
							blCOMACCOUNTUSERID comAccUser = new blCOMACCOUNTUSERID();
							DataTable dtAccUser = new DataTable();
							dtAccUser.Clear();
							dtAccUser = comAccUser.SelectByPkComAccUser_AccNo(frmMain.CompanyNo, frmMain.LogOnUserNo, AccountNo);
							if (dtAccUser.Rows.Count > 0)
							{
								isdata = true;
							}
						}

						if (isdata == true)
						{

							if (!(dsSource.Tables.Contains("PaymentStatus")))
							{
								DataTable dtStatus = dsSource.Tables.Add("PaymentStatus");
								DataColumn colID = dtStatus.Columns.Add("ID", typeof(int));
								dtStatus.Columns.Add("COMcode", typeof(string));
								dtStatus.Columns.Add("DebitAccount", typeof(string));
								dtStatus.Columns.Add("CustomerRef", typeof(string));
								dtStatus.Columns.Add("ValueDate", typeof(System.DateTime));
								dtStatus.Columns.Add("IssueDate", typeof(System.DateTime));
								dtStatus.Columns.Add("BatchRef", typeof(string));
								dtStatus.Columns.Add("ProductCode", typeof(string));
								dtStatus.Columns.Add("DeliveryMode", typeof(string));
								dtStatus.Columns.Add("ChequeNo", typeof(string));
								dtStatus.Columns.Add("PaymentAmount", typeof(decimal));
								dtStatus.Columns.Add("BeneficiaryName", typeof(string));
								dtStatus.Columns.Add("BenefBank", typeof(string));
								dtStatus.Columns.Add("BenefBranch", typeof(string));
								dtStatus.Columns.Add("BenefAccount", typeof(string));
								dtStatus.Columns.Add("PickupStatus", typeof(string));
								dtStatus.Columns.Add("PickupDate", typeof(System.DateTime));
								dtStatus.Columns.Add("LastStatus", typeof(string));
								dtStatus.Columns.Add("LastupdateStatus", typeof(System.DateTime));
								dtStatus.Columns.Add("StatusDetail", typeof(string));
								dtStatus.Columns.Add("WhtSerialNo", typeof(string));
								dtStatus.PrimaryKey = new DataColumn[]
													{ colID };
							}

							// A record with a pickup status produces two rows with consecutive
							// IDs: first a pickup row whose LastStatus and LastupdateStatus repeat
							// the pickup values, then the row below carrying the actual last
							// status.
							if (PickupStatus != "")
							{
								DataRow pickupRow = dsSource.Tables["PaymentStatus"].NewRow();
								pickupRow["ID"] = lngRecNo;
								pickupRow["COMcode"] = ComCode;
								pickupRow["DebitAccount"] = AccountNo;
								pickupRow["CustomerRef"] = CustomerRef;
								pickupRow["ValueDate"] = ValueDate;
								pickupRow["IssueDate"] = IssueDate;
								pickupRow["BatchRef"] = BatchRef;
								pickupRow["ProductCode"] = ProductType;
								pickupRow["DeliveryMode"] = DeliveryMode;
								pickupRow["ChequeNo"] = ChkNo;
								pickupRow["PaymentAmount"] = Amount;
								pickupRow["BeneficiaryName"] = BeneName;
								pickupRow["BenefBank"] = BankDest;
								pickupRow["BenefBranch"] = BranchDest;
								pickupRow["BenefAccount"] = RecvAcc;
								pickupRow["PickupStatus"] = PickupStatus;
								pickupRow["PickupDate"] = PickupDate;
								pickupRow["LastStatus"] = PickupStatus;
								pickupRow["LastupdateStatus"] = PickupDate;
								pickupRow["StatusDetail"] = StatusDetail;
								pickupRow["WhtSerialNo"] = WhtSerialNo;
								lngRecNo += 1;
								dsSource.Tables["PaymentStatus"].Rows.Add(pickupRow);
							}

							DataRow newRow = dsSource.Tables["PaymentStatus"].NewRow();
							newRow["ID"] = lngRecNo;
							newRow["COMcode"] = ComCode;
							newRow["DebitAccount"] = AccountNo;
							newRow["CustomerRef"] = CustomerRef;
							newRow["ValueDate"] = ValueDate;
							newRow["IssueDate"] = IssueDate;
							newRow["BatchRef"] = BatchRef;
							newRow["ProductCode"] = ProductType;
							newRow["DeliveryMode"] = DeliveryMode;
							newRow["ChequeNo"] = ChkNo;
							newRow["PaymentAmount"] = Amount;
							newRow["BeneficiaryName"] = BeneName;
							newRow["BenefBank"] = BankDest;
							newRow["BenefBranch"] = BranchDest;
							newRow["BenefAccount"] = RecvAcc;
							newRow["PickupStatus"] = PickupStatus;
							newRow["PickupDate"] = PickupDate;
							newRow["LastStatus"] = LastStatus;
							newRow["LastupdateStatus"] = LastUpdateStatus;
							newRow["StatusDetail"] = StatusDetail;
							newRow["WhtSerialNo"] = WhtSerialNo;
							lngRecNo += 1;
							dsSource.Tables["PaymentStatus"].Rows.Add(newRow);
							isdata = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				string strError = ex.Message;
				this.strError = this.strError + csvFilePath + " => Error : " + "\n\t" + strError + "\n";
				bolDone = false;
			}
			finally
			{
				Action = "READTABLE";
				bgwork.ReportProgress(i);
				System.Threading.Thread.Sleep(10);
			}
			return bolDone;
		}

		/// <summary>
		/// Reads a pipe-delimited file whose first record is a header, mapping fields by 1-based
		/// position much like ReadCSV but with CustomerRef split from field 3 and the product code
		/// from field 9.
		/// </summary>
		private bool ReadMEA(string meaFilePath, ref long lngRecNo)
		{
			int i = 0;
			bool isdata = false;

			string ComCode = this.ComCode;
			string ProductType = "";

			string ValueDateRead = "";
			DateTime ValueDate = DateTime.MinValue;
			string IssueDateRead = "";
			DateTime IssueDate = DateTime.MinValue;

			string AccountNo = this.ComAccount;
			decimal Amount = 0;
			string BeneName = "";
			string BankDest = "";
			string BranchDest = "";
			string RecvAcc = "";
			string ChkNo = "";
			string PickupStatus = "";
			DateTime PickupDate = DateTime.MinValue;
			string LastStatus = "";
			DateTime LastUpdateStatus = DateTime.MinValue;
			string StatusDetail = "";
			string BatchRef = "";
			string CustomerRef = "";
			string WhtSerialNo = "";
			string DeliveryMode = "";

			try
			{
				int Rcount = CountLineMEA(meaFilePath, this.strEncodingRead);
				i = 0;
				denominatorTABLE = Rcount;

				System.Text.Encoding encoding;

				switch (this.strEncodingRead.ToLower())
				{
					case "ascii":
						encoding = Encoding.ASCII;
						break;
					case "unicode":
						encoding = Encoding.Unicode;
						break;
					case "utf32":
						encoding = Encoding.UTF32;
						break;
					case "utf7":
						encoding = Encoding.UTF7;
						break;
					case "utf8":
						encoding = Encoding.UTF8;
						break;
					default:
						try
						{
							var encoding2 = Encoding.GetEncoding(this.strEncodingRead);
							encoding = encoding2;
						}
						catch (Exception ex)
						{
							string errEncoding = ex.Message.ToString();
							encoding = Encoding.Default;
						}
						break;
				}

				Action = "READTABLE";
				bgwork.ReportProgress(i);


				using (TextFieldParser csvReader = new TextFieldParser(meaFilePath, encoding))
				{


					// The header record is read and discarded before the loop, so it is neither
					// parsed nor counted in i.
					csvReader.TextFieldType = FieldType.Delimited;
					csvReader.Delimiters = new string[] { "|" };
					csvReader.HasFieldsEnclosedInQuotes = true;
					// Skip the row with the column names
					csvReader.ReadFields();
					// Read rows from the file
					while (!csvReader.EndOfData)
					{
						Action = "READTABLE";
						bgwork.ReportProgress(i++);


						ProductType = "";
						ValueDate = System.DateTime.MinValue;
						IssueDate = System.DateTime.MinValue;
						AccountNo = "";
						Amount = 0;
						BeneName = "";
						BankDest = "";
						BranchDest = "";
						RecvAcc = "";
						ChkNo = "";
						PickupStatus = "";
						PickupDate = System.DateTime.MinValue;
						LastStatus = "";
						LastUpdateStatus = System.DateTime.MinValue;
						StatusDetail = "";
						BatchRef = "";
						CustomerRef = "";
						WhtSerialNo = "";
						DeliveryMode = "";

						string[] fieldData = csvReader.ReadFields();

						int fi = 1;
						foreach (string strData in fieldData)
						{
							switch (fi)
							{
								// Field 1 is read but not used; field 7 is not mapped at all.
								case 1:
									break;
								case 2:
									BatchRef = strData;
									break;
								case 3:
									CustomerRef = strData;
									string[] refParts = CustomerRef.Split('_');
									int partNo = 0;
									foreach (string part in refParts)
									{
										partNo += 1;
										if (partNo == 2)
										{
											CustomerRef = part;
										}
									}
									break;
								case 4:
									AccountNo = strData;
									break;
								case 5:
									if (!(strData.Trim() == ""))
									{
										string strValueDate = GetStringAt(strData, 7, 2) + "/" + culture.DateTimeFormat.GetMonthName(Convert.ToInt16(GetStringAt(strData, 5, 2))) + "/" + GetStringAt(strData, 1, 4);
										strValueDate = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", strValueDate, frmMain.cultureERA)).ToString("dd/MM/yyyy");
										ValueDateRead = (strValueDate);
										ValueDate = ERA_formatRead(ValueDateRead);
									}

									break;
								case 6:
									if (!(strData.Trim() == ""))
									{
										string strIssueDate = GetStringAt(strData, 7, 2) + "/" + culture.DateTimeFormat.GetMonthName(Convert.ToInt16(GetStringAt(strData, 5, 2))) + "/" + GetStringAt(strData, 1, 4);
										strIssueDate = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", strIssueDate, frmMain.cultureERA)).ToString("dd/MM/yyyy");
										IssueDateRead = (strIssueDate);
										IssueDate = ERA_formatRead(IssueDateRead);

									}
									break;
								case 8:
									BeneName = strData;
									break;
								// Product codes "T" and "U" are stored as empty strings; any other
								// value is kept.
								case 9:
									ProductType = strData;
									switch (ProductType)
									{
										case "T":
											ProductType = "";
											break;
										case "U":
											ProductType = "";
											break;
									}
									break;
								case 10:
									ChkNo = strData;
									break;
								case 11:
									string strAmount = string.Format("{0:0,0.00}", strData);
									Amount = Convert.ToDecimal(strAmount);

									break;
								case 12:
									DeliveryMode = strData;
									break;
								case 13:
									PickupStatus = strData;
									break;
								case 14:
									if (!(strData.Trim() == ""))
									{
										string strPickupDate = GetStringAt(strData, 7, 2) + "/" + culture.DateTimeFormat.GetMonthName(Convert.ToInt16(GetStringAt(strData, 5, 2))) + "/" + GetStringAt(strData, 1, 4);
										strPickupDate = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", strPickupDate, frmMain.cultureERA)).ToString("dd/MM/yyyy");
										PickupDate = ERA_formatRead(strPickupDate);
									}
									break;
								case 15:
									LastStatus = strData;
									break;
								case 16:
									if (!(strData.Trim() == ""))
									{
										string strUpdateDate = GetStringAt(strData, 7, 2) + "/" + culture.DateTimeFormat.GetMonthName(Convert.ToInt16(GetStringAt(strData, 5, 2))) + "/" + GetStringAt(strData, 1, 4);
										strUpdateDate = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", strUpdateDate, frmMain.cultureERA)).ToString("dd/MM/yyyy");

										LastUpdateStatus = ERA_formatRead(strUpdateDate);
									}
									break;
								case 17:
									BeneName = strData;
									break;
								case 18:
									WhtSerialNo = strData;
									break;
							}
							fi = fi + 1;
						}

						// i has already been post-incremented, so it is 1 for the first record
						// after the header and 2 for the next; the first record after the header
						// therefore never passes this check.
						if (LastStatus != "" && i > 1)
						{
							blCOMACCOUNTUSERID comAccUser = new blCOMACCOUNTUSERID();
							DataTable dtAccUser = new DataTable();
							dtAccUser.Clear();
							dtAccUser = comAccUser.SelectByPkComAccUser_AccNo(frmMain.CompanyNo, frmMain.LogOnUserNo, AccountNo);
							if (dtAccUser.Rows.Count > 0)
							{
								isdata = true;
							}
						}
						if (isdata == true)
						{
							if (!(dsSource.Tables.Contains("PaymentStatus")))
							{
								DataTable dtStatus = dsSource.Tables.Add("PaymentStatus");
								DataColumn colID = dtStatus.Columns.Add("ID", typeof(int));
								dtStatus.Columns.Add("COMcode", typeof(string));
								dtStatus.Columns.Add("DebitAccount", typeof(string));
								dtStatus.Columns.Add("CustomerRef", typeof(string));
								dtStatus.Columns.Add("ValueDate", typeof(System.DateTime));
								dtStatus.Columns.Add("IssueDate", typeof(System.DateTime));
								dtStatus.Columns.Add("BatchRef", typeof(string));
								dtStatus.Columns.Add("ProductCode", typeof(string));
								dtStatus.Columns.Add("DeliveryMode", typeof(string));
								dtStatus.Columns.Add("ChequeNo", typeof(string));
								dtStatus.Columns.Add("PaymentAmount", typeof(decimal));
								dtStatus.Columns.Add("BeneficiaryName", typeof(string));
								dtStatus.Columns.Add("BenefBank", typeof(string));
								dtStatus.Columns.Add("BenefBranch", typeof(string));
								dtStatus.Columns.Add("BenefAccount", typeof(string));
								dtStatus.Columns.Add("PickupStatus", typeof(string));
								dtStatus.Columns.Add("PickupDate", typeof(System.DateTime));
								dtStatus.Columns.Add("LastStatus", typeof(string));
								dtStatus.Columns.Add("LastupdateStatus", typeof(System.DateTime));
								dtStatus.Columns.Add("StatusDetail", typeof(string));
								dtStatus.Columns.Add("WhtSerialNo", typeof(string));
								dtStatus.PrimaryKey = new DataColumn[]
									{ colID };
							}

							DataRow newRow = dsSource.Tables["PaymentStatus"].NewRow();
							newRow["ID"] = lngRecNo;
							newRow["COMcode"] = ComCode;
							newRow["DebitAccount"] = AccountNo;
							newRow["CustomerRef"] = CustomerRef;
							newRow["ValueDate"] = ValueDate;
							newRow["IssueDate"] = IssueDate;
							newRow["BatchRef"] = BatchRef;
							newRow["ProductCode"] = ProductType;
							newRow["DeliveryMode"] = DeliveryMode;
							newRow["ChequeNo"] = ChkNo;
							newRow["PaymentAmount"] = Amount;
							newRow["BeneficiaryName"] = BeneName;
							newRow["BenefBank"] = BankDest;
							newRow["BenefBranch"] = BranchDest;
							newRow["BenefAccount"] = RecvAcc;
							newRow["PickupStatus"] = PickupStatus;
							newRow["PickupDate"] = PickupDate;
							newRow["LastStatus"] = LastStatus;
							newRow["LastupdateStatus"] = LastUpdateStatus;
							newRow["StatusDetail"] = StatusDetail;
							newRow["WhtSerialNo"] = WhtSerialNo;
							lngRecNo += 1;
							dsSource.Tables["PaymentStatus"].Rows.Add(newRow);
							isdata = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				string strError = ex.Message;
				this.strError = this.strError + meaFilePath + " => Error : " + "\n\t" + strError + "\n";
				bolDone = false;
			}
			finally
			{
				Action = "READTABLE";
				bgwork.ReportProgress(i);
				System.Threading.Thread.Sleep(10);
			}
			return bolDone;
		}

		/// <summary>
		/// Counts CSV records with the same parser settings as ReadCSV so the two agree; a parse
		/// error stops counting and returns the records counted so far, and a missing file gives 0.
		/// </summary>
		private int CountLineCSV(string strFile, string strEncodingRead)
		{
			int Rcount = 0;
			if (System.IO.File.Exists(strFile) && strFile != "")
			{
				try
				{
					System.Text.Encoding encoding;
					switch (strEncodingRead.ToLower())
					{
						case "ascii":
							encoding = Encoding.ASCII;
							break;
						case "unicode":
							encoding = Encoding.Unicode;
							break;
						case "utf32":
							encoding = Encoding.UTF32;
							break;
						case "utf7":
							encoding = Encoding.UTF7;
							break;
						case "utf8":
							encoding = Encoding.UTF8;
							break;
						default:
							try
							{
								var encoding2 = Encoding.GetEncoding(strEncodingRead);
								encoding = encoding2;
							}
							catch (Exception ex)
							{
								string errEncoding = ex.Message.ToString();
								encoding = Encoding.Default;
							}

							break;
					}
					using (TextFieldParser csvReader = new TextFieldParser(strFile, encoding))
					{
						try
						{
							csvReader.TextFieldType = FieldType.Delimited;
							csvReader.Delimiters = new string[] { "," };
							csvReader.HasFieldsEnclosedInQuotes = true;

							// Read rows from CSV file
							while (!csvReader.EndOfData)
							{
								string[] fieldData = csvReader.ReadFields();
								int fi = 1;

								foreach (string strData in fieldData)
								{
									switch (fi)
									{
										case 19:
											break;
										case 1:
											ClassCommon.FillZeroLeft(6, strData);
											break;
									}
									fi += 1;
								}

								// Counts parsed records rather than physical lines, so a quoted
								// field spanning lines counts once.
								Rcount += 1;
							}

						}
						catch (Exception ex)
						{
							string errRead = ex.Message;
						}
					}
				}
				catch (Exception ex)
				{
					string errFile = ex.Message;
				}
			}
			return Rcount;
		}

		/// <summary>
		/// Like CountLineCSV but pipe-delimited and skipping the header, so the count matches the
		/// records ReadMEA reports.
		/// </summary>
		private int CountLineMEA(string strFile, string strEncodingRead)
		{
			int Rcount = 0;
			if (System.IO.File.Exists(strFile) && strFile != "")
			{
				try
				{
					System.Text.Encoding encoding;
					switch (strEncodingRead.ToLower())
					{
						case "ascii":
							encoding = Encoding.ASCII;
							break;
						case "unicode":
							encoding = Encoding.Unicode;
							break;
						case "utf32":
							encoding = Encoding.UTF32;
							break;
						case "utf7":
							encoding = Encoding.UTF7;
							break;
						case "utf8":
							encoding = Encoding.UTF8;
							break;
						default:
							try
							{
								var encoding2 = Encoding.GetEncoding(strEncodingRead);
								encoding = encoding2;
							}
							catch (Exception ex)
							{
								string errEncoding = ex.Message.ToString();
								encoding = Encoding.Default;
							}

							break;
					}
					using (TextFieldParser csvReader = new TextFieldParser(strFile, encoding))
					{
						try
						{
							csvReader.TextFieldType = FieldType.Delimited;
							csvReader.Delimiters = new string[] { "|" };
							csvReader.HasFieldsEnclosedInQuotes = true;

							// Skip the row with the column names
							csvReader.ReadFields();

							// Read rows from the file
							while (!csvReader.EndOfData)
							{
								string[] fieldData = csvReader.ReadFields();
								int fi = 1;

								foreach (string strData in fieldData)
								{
									switch (fi)
									{
										case 19:
											break;
										case 1:
											ClassCommon.FillZeroLeft(6, strData);
											break;
									}
									fi += 1;
								}

								Rcount += 1;
							}

						}
						catch (Exception ex)
						{
							string errRead = ex.Message;
						}
					}
				}
				catch (Exception ex)
				{
					string errFile = ex.Message;
				}
			}
			return Rcount;
		}

		/// <summary>
		/// Counts ReadLine calls including the final one that returns null, so a three-line file
		/// gives 4 and an empty file gives 1; errors are swallowed and the partial count returned.
		/// </summary>
		private int CountLineTXT(string strFile, string strEncodingRead)
		{
			int Rcount = 0;

			if (System.IO.File.Exists(strFile) && strFile != "")
			{
				try
				{
					FileStream fs = new FileStream(strFile, FileMode.Open);
					StreamReader reader;
					switch (strEncodingRead.ToLower())
					{
						case "ascii":
							reader = new StreamReader((Stream)fs, Encoding.ASCII);
							break;
						case "unicode":
							reader = new StreamReader((Stream)fs, Encoding.Unicode);
							break;
						case "utf32":
							reader = new StreamReader((Stream)fs, Encoding.UTF32);
							break;
						case "utf7":
							reader = new StreamReader((Stream)fs, Encoding.UTF7);
							break;
						case "utf8":
							reader = new StreamReader((Stream)fs, Encoding.UTF8);
							break;
						default:
							try
							{
								var encoding = Encoding.GetEncoding(strEncodingRead);
								reader = new StreamReader((Stream)fs, encoding);
							}
							catch (Exception ex)
							{
								string errEncoding = ex.Message.ToString();
								reader = new StreamReader((Stream)fs, Encoding.Default);
							}

							break;
					}
					try
					{
						string st = "";
						// The increment runs before the null test, which is where the extra count
						// comes from.
						do
						{
							st = reader.ReadLine();
							Rcount += 1;
						}
						while (!(st == null));
						reader.Close();
						fs.Close();
					}
					catch (Exception ex)
					{
						string errRead = ex.Message;
					}
				}
				catch (Exception ex)
				{
					string errFile = ex.Message;
				}
			}
			return Rcount;
		}

		/// <summary>
		/// Returns how many lines contain at least one pipe; ReadFILE only tests whether this is
		/// above zero. Unreadable files return the count so far, possibly 0, and fall through to
		/// ReadTXT.
		/// </summary>
		private int CheckTXTmea(string strFile, string strEncodingRead)
		{
			int Rcount = 0;
			if (System.IO.File.Exists(strFile) && strFile != "")
			{
				try
				{
					FileStream fs = new FileStream(strFile, FileMode.Open);
					StreamReader reader;
					switch (strEncodingRead.ToLower())
					{
						case "ascii":
							reader = new StreamReader((Stream)fs, Encoding.ASCII);
							break;
						case "unicode":
							reader = new StreamReader((Stream)fs, Encoding.Unicode);
							break;
						case "utf32":
							reader = new StreamReader((Stream)fs, Encoding.UTF32);
							break;
						case "utf7":
							reader = new StreamReader((Stream)fs, Encoding.UTF7);
							break;
						case "utf8":
							reader = new StreamReader((Stream)fs, Encoding.UTF8);
							break;
						default:
							try
							{
								var encoding = Encoding.GetEncoding(strEncodingRead);
								reader = new StreamReader((Stream)fs, encoding);
							}
							catch (Exception ex)
							{
								string errEncoding = ex.Message.ToString();
								reader = new StreamReader((Stream)fs, Encoding.Default);
							}

							break;
					}
					try
					{
						string line = "";
						do
						{
							line = reader.ReadLine();

							if (line != null)
							{
								// Split yields more than one element only when the line contains a
								// pipe.
								string[] check = line.Split('|');
								if (check.Length > 1)
								{
									Rcount += 1;
								}
							}
						}
						while (!(line == null));

						reader.Close();
						fs.Close();
					}
					catch (Exception ex)
					{
						string errRead = ex.Message;
					}
				}
				catch (Exception ex)
				{
					string errFile = ex.Message;
				}
			}

			return Rcount;
		}

		/// <summary>
		/// Null and DateTime give false; the listed numeric types and Boolean give true; anything
		/// else is true only if Double.Parse accepts its text under the current culture, e.g. "12"
		/// passes and "March" does not.
		/// </summary>
		public static bool IsNumeric(object Expression)
		{
			if (Expression == null || Expression is DateTime)
				return false;

			if (Expression is Int16 || Expression is Int32 || Expression is Int64 || Expression is Decimal || Expression is Single || Expression is Double || Expression is Boolean)
				return true;
			try
			{
				if (Expression is string)
					Double.Parse(Expression as string);
				else
					Double.Parse(Expression.ToString());
				return true;
			}
			catch { }
			return false;
		}

		/// <summary>
		/// Releases a COM object's runtime wrapper and forces a garbage collection; a failure is
		/// shown in a message box.
		/// </summary>
		private void releaseObject(object obj)
		{
			try
			{
				System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);

				obj = null;
			}
			catch (Exception ex)
			{
				obj = null;
				MessageBox.Show("Unable to release the Object " + ex.ToString());
			}
			finally
			{
				GC.Collect();
			}
		}

		/// <summary>
		/// Converts "dd/Month/yyyy" text to a DateTime and shifts its year by frmMain.DiffERA when
		/// it appears to be in the other era than frmMain.ERA. A numeric month is replaced by its
		/// name from frmMain.cultureERA before parsing.
		/// </summary>
		private System.DateTime ERA_formatRead(string yourDate)
		{
			CultureInfo culture = new CultureInfo("en-US");
			CultureInfo culturethai = new CultureInfo("th-TH");
			string newdate = "";
			System.Globalization.DateTimeFormatInfo thaiFMT = frmMain.cultureERA.DateTimeFormat;
			long pYear = 0;
			int l = 0;
			// Parts beyond the third are ignored; with fewer than three parts the string is parsed
			// as far as it was built.
			string[] check = yourDate.Split('/');
			foreach (string st in check)
			{
				l += 1;
				if (l == 1) //dd
				{
					newdate = st;
				}
				if (l == 2) //mmm
				{
					if (IsNumeric(st))
					{
						newdate = newdate + "/" + thaiFMT.GetMonthName(int.Parse(st));
					}
					else
					{
						newdate = newdate + "/" + st;
					}
				}
				if (l == 3) //yyyy
				{
					newdate = newdate + "/" + st;
				}
			}
			// string.Format returns newdate unchanged, so Convert.ToDateTime parses it with the
			// current culture and throws if the month name or day is not valid there.
			DateTime dateTime = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", newdate, culture));
			int y = 0;
			// In A.D. mode a year more than 500 above the current Gregorian year, e.g. 600 above,
			// gives y = 600 > 500, so DiffERA years are subtracted.
			if (frmMain.ERA == "A.D.")
			{
				string yearnow = System.DateTime.Now.ToString("yyyy", System.Globalization.CultureInfo.InvariantCulture);
				int yearnum = Convert.ToInt16(yearnow);
				DateTime coldate = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", newdate, culture));
				y = coldate.Year - yearnum;
				if (y > 500)
				{
					pYear = frmMain.DiffERA;
					dateTime = coldate.AddYears((int)-pYear);
				}
			}
			else if (frmMain.ERA == "B.E.")
			{
				// In B.E. mode the current year comes from the th-TH calendar; a parsed year less
				// than 500 below it is treated as the other era and DiffERA years are added. Any
				// other ERA value leaves the parsed date as is.
				string yearnow = System.DateTime.Now.ToString("yyyy", culturethai);
				int yearnum = Convert.ToInt16(yearnow);
				DateTime coldate = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", newdate, culture));
				y = yearnum - coldate.Year;
				if (y < 500)
				{
					pYear = frmMain.DiffERA;
					dateTime = coldate.AddYears((int)pYear);
				}
			}

			System.DateTime functionReturnValue = dateTime;

			return functionReturnValue;
		}
	}
}
