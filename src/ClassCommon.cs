/*
 * Static helpers that pick a product code for a company account, reshape bank, branch and account
 * numbers for BAHTNET and ITMX transfers, hash text to SHA-1 hex, pad fixed-width fields and test
 * numbers and a check digit. SetProductCode reads one company-account row through blCOMACCOUNT
 * and, for pay types other than "E", a set of pickup-location rows through blPickupLocation.
 * BAHTNETacc and ITMXacc read one bank row through blBANKCODE and return their work through ref
 * parameters. Both compare the amount with a limit that is 0 when the shared
 * frmMain.TrfCodeOthersBank value is "BNT" and 2,000,000 otherwise. The bank row gives account
 * lengths as a comma-separated list and layouts as strings of position characters. GetBankDigit,
 * itmxGetPosition, the itmx*Position pickers and SetAccountBahtNet turn these into picked or
 * placed characters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using S1.Business;

namespace EldaNex
{
    public static class ClassCommon
    {
        /// <summary>
        /// Picks the product code for one company account. Pay type "E", in any case, chooses among
        /// the account's transfer codes by bank and amount. Any other pay type chooses between the
        /// account's same-area and other-area cheque codes by comparing clearing houses. When
        /// SelectByPk finds no row, every branch is skipped and the method returns an empty string.
        /// </summary>
        public static string SetProductCode(long CompanyNo, string CompanyAcc, string PayType, bool SameSCB, string Location, decimal PayAmount)
        {
            string ProductCode = "";
            bool SplitTxn = false;

            string TrfCodeScbAccout = "";
            string TrfCodeOthersBank = "";
            string AccClearingHouse = "";
            string ChqCodeSameArea = "";
            string ChqCodeOthersArea = "";

            #region blCOMACCOUNT
            blCOMACCOUNT blCOMACCOUNT = new blCOMACCOUNT();
            DataTable tblCOMACCOUNT = new DataTable();
            tblCOMACCOUNT = blCOMACCOUNT.SelectByPk(CompanyNo, CompanyAcc);

            if (tblCOMACCOUNT.Rows.Count > 0)
            {
                DataRow dtlCOMACCOUNT = tblCOMACCOUNT.Rows[0];

                // Null columns keep the defaults set above: false for SplitTxn and an empty string
                // for each code.
                if (dtlCOMACCOUNT["SplitTxn"] != DBNull.Value)
                {
                    SplitTxn = System.Convert.ToBoolean(dtlCOMACCOUNT["SplitTxn"]);
                }

                if (dtlCOMACCOUNT["TrfCodeScbAccout"] != DBNull.Value)
                {
                    TrfCodeScbAccout = dtlCOMACCOUNT["TrfCodeScbAccout"].ToString();
                }

                if (dtlCOMACCOUNT["TrfCodeOthersBank"] != DBNull.Value)
                {
                    TrfCodeOthersBank = dtlCOMACCOUNT["TrfCodeOthersBank"].ToString();
                }

                if (dtlCOMACCOUNT["AccClearingHouse"] != DBNull.Value)
                {
                    AccClearingHouse = dtlCOMACCOUNT["AccClearingHouse"].ToString();
                }

                if (dtlCOMACCOUNT["ChqCodeSameArea"] != DBNull.Value)
                {
                    ChqCodeSameArea = dtlCOMACCOUNT["ChqCodeSameArea"].ToString();
                }

                if (dtlCOMACCOUNT["ChqCodeOthersArea"] != DBNull.Value)
                {
                    ChqCodeOthersArea = dtlCOMACCOUNT["ChqCodeOthersArea"].ToString();
                }

                // Worked cases with SameSCB false: PayAmount 2,000,000 gives TrfCodeOthersBank
                // because the test is inclusive. PayAmount 2,000,001 also gives TrfCodeOthersBank
                // when SplitTxn is true, and the literal "BNT" otherwise. With SameSCB true the
                // amount is not looked at.
                if (PayType.ToUpper() == "E")
                {
                    if (SameSCB == true)
                    {
                        ProductCode = TrfCodeScbAccout;
                    }
                    else
                    {
                        if (PayAmount <= 2000000)
                        {
                            ProductCode = TrfCodeOthersBank;
                        }
                        else
                        {
                            if (SplitTxn == true)
                            {
                                ProductCode = TrfCodeOthersBank;
                            }
                            else
                            {
                                // This literal is the same text that BAHTNETacc and ITMXacc look
                                // for in frmMain.TrfCodeOthersBank when they set their amount
                                // limit to 0.
                                ProductCode = "BNT";
                            }
                        }
                    }
                }
                else
                {
                    // Cheque path: the account's own clearing house is compared with the clearing
                    // house of the pickup location named by Location.
                    string pickup = "";
                    string relocation = "";

                    blPickupLocation blPickupLocation = new blPickupLocation();
                    DataTable tblPickupLocation = new DataTable();
                    DataRow dtrPickupLocation;
                    string strSelect = "Code, DescEn, DescTh, ClearingHouse, ProductType";
                    string strWhere2 = PayType.ToUpper();
                    string strMatchType = "Like";
                    string strWhereField = "ProductType";
                    string strMatchWidth = "Wide";
                    string strOrderField = "DescTh";
                    string strOrderType = "ASC";

                    // Rows come from blPickupLocation.SelectAll, with the uppercased PayType as
                    // the value for the ProductType field, "Like"/"Wide" matching and ordering by
                    // DescTh. The matching itself happens inside that class.
                    tblPickupLocation = blPickupLocation.SelectAll(false, strSelect, strWhere2, strMatchType, strWhereField, strMatchWidth, strOrderField, strOrderType);

                    for (int i = 0; i < tblPickupLocation.Rows.Count; i++)
                    {
                        dtrPickupLocation = tblPickupLocation.Rows[i];

                        // A row with a null Code leaves pickup holding the previous row's Code, so
                        // that row can also match Location.
                        if (dtrPickupLocation["Code"] != DBNull.Value)
                        {
                            pickup = dtrPickupLocation["Code"].ToString();
                        }

                        // The comparison with Location is exact, so case and spaces count. When
                        // several rows match, the ClearingHouse of the last matching row is kept.
                        if (Location == pickup)
                        {
                            if (dtrPickupLocation["ClearingHouse"] != DBNull.Value)
                            {
                                relocation = dtrPickupLocation["ClearingHouse"].ToString();
                            }

                            if (dtrPickupLocation["ProductType"] != DBNull.Value)
                            {
                                dtrPickupLocation["ProductType"].ToString();
                            }
                        }
                    }

                    // If no row matches, relocation stays empty. An account whose AccClearingHouse
                    // is null or empty then gets ChqCodeSameArea, and any other account gets
                    // ChqCodeOthersArea.
                    if (AccClearingHouse == relocation)
                    {
                        ProductCode = ChqCodeSameArea;
                    }
                    else
                    {
                        ProductCode = ChqCodeOthersArea;
                    }
                }
            }
            #endregion

            return ProductCode;
        }

        /// <summary>
        /// Rewrites AccountNo, and sometimes BranchCode, in place for a BAHTNET transfer using the
        /// bank's layout row. Bank "014", and other banks under the limit, only trim the account or
        /// cut it to the bank length. Larger amounts either keep the rightmost digits or rebuild
        /// the account from branch and account digits. Results come back only through the ref
        /// parameters; the returned flag is false on every path.
        /// </summary>
        public static bool BAHTNETacc(ref string BankCode, ref string BranchCode, ref string AccountNo, decimal PayAmount)
        {
            bool rs = false;

            string TrfCodeOthersBank = frmMain.TrfCodeOthersBank;
            decimal TrfCodeOthersBank_Limit;

            // A value of "BNT" sets the limit to 0. For banks other than "014" the bht01 test
            // PayAmount < limit then fails for any amount of zero or more. Any other value lets
            // amounts under 2,000,000 take bht01.
            if (TrfCodeOthersBank == "BNT")
            {
                TrfCodeOthersBank_Limit = 0;
            }
            else
            {
                TrfCodeOthersBank_Limit = 2000000;
            }

            string wBranchCode = "";
            string wAccountNo = "";

            string BANK_Code = "";
            string BANK_AccLength = "";
            string BANK_AccPosition = "";
            string BANK_BrnPosition = "";
            string BANK_FixBranchCode = "";
            int BANK_FillAccDigit = 0;
            string BANK_FillAccCharacter = "";

            #region BlBankCode
            blBANKCODE BlBankCode = new blBANKCODE();
            DataTable tblBankCode = new DataTable();
            // A missing bank row leaves BANK_Code empty, so each BankCode == BANK_Code test below
            // fails. It also leaves BANK_AccLength empty, which GetBankDigit cannot parse, so
            // paths that call GetBankDigit need a row with numeric lengths.
            tblBankCode = BlBankCode.SelectByPkBankCode(BankCode);

            if (tblBankCode.Rows.Count > 0)
            {
                DataRow drwBankCode = tblBankCode.Rows[0];

                if (drwBankCode["BANK_Code"] != DBNull.Value)
                {
                    BANK_Code = drwBankCode["BANK_Code"].ToString();
                }

                if (drwBankCode["BANK_AccLength"] != DBNull.Value)
                {
                    BANK_AccLength = drwBankCode["BANK_AccLength"].ToString();
                }

                if (drwBankCode["BANK_AccPosition"] != DBNull.Value)
                {
                    BANK_AccPosition = drwBankCode["BANK_AccPosition"].ToString();
                }

                if (drwBankCode["BANK_BrnPosition"] != DBNull.Value)
                {
                    BANK_BrnPosition = drwBankCode["BANK_BrnPosition"].ToString();
                }

                if (drwBankCode["BANK_FixBranchCode"] != DBNull.Value)
                {
                    BANK_FixBranchCode = drwBankCode["BANK_FixBranchCode"].ToString();
                }

                if (drwBankCode["BANK_FillAccDigit"] != DBNull.Value)
                {
                    // Convert.ToInt16 parses the stored text, so the fill count must be a whole
                    // number within Int16 range.
                    BANK_FillAccDigit = System.Convert.ToInt16(drwBankCode["BANK_FillAccDigit"].ToString());
                }

                if (drwBankCode["BANK_FillAccCharacter"] != DBNull.Value)
                {
                    BANK_FillAccCharacter = drwBankCode["BANK_FillAccCharacter"].ToString();
                }
            }
            #endregion

            ////  *** sBankBNT ***
            if (BankCode == "014")
            {
                // Lengths are compared before trimming, so surrounding spaces count toward the
                // length. An account equal to or shorter than the bank length is only trimmed; a
                // longer one is cut to its first characters.
                if (AccountNo.Length == GetBankDigit(AccountNo, BANK_AccLength))
                {
                    AccountNo = AccountNo.Trim();
                }
                else if (AccountNo.Length > GetBankDigit(AccountNo, BANK_AccLength))
                {
                    // Example: with BANK_AccLength "10", the 12-character "123456789012" becomes
                    // "1234567890", because FillZeroLeft keeps the leftmost characters when it
                    // shortens.
                    AccountNo = FillZeroLeft(GetBankDigit(AccountNo, BANK_AccLength), AccountNo);
                }
                else if (AccountNo.Length < GetBankDigit(AccountNo, BANK_AccLength))
                {
                    AccountNo = AccountNo.Trim();
                }
            }
            else if (BankCode != "014")
            {
                //***** bht01
                if (PayAmount < TrfCodeOthersBank_Limit)
                {
                    // Same handling as bank "014", applied only while the amount is under the
                    // limit.
                    if (AccountNo.Length == GetBankDigit(AccountNo, BANK_AccLength))
                    {
                        AccountNo = AccountNo.Trim();
                    }
                    else if (AccountNo.Length > GetBankDigit(AccountNo, BANK_AccLength))
                    {
                        AccountNo = FillZeroLeft(GetBankDigit(AccountNo, BANK_AccLength), AccountNo);
                    }
                    else if (AccountNo.Length < GetBankDigit(AccountNo, BANK_AccLength))
                    {
                        AccountNo = AccountNo.Trim();
                    }
                }
                else if (BankCode == BANK_Code && GetBankDigit(AccountNo, BANK_AccLength) <= AccountNo.Length)
                {
                    // Keeps the rightmost bank-length characters. With BANK_AccLength "10",
                    // "0001234567890" (13 characters) gives Substring(3, 10), which is
                    // "1234567890".
                    AccountNo = AccountNo.Substring(AccountNo.Length - GetBankDigit(AccountNo, BANK_AccLength), GetBankDigit(AccountNo, BANK_AccLength));
                }
                else if (BankCode == BANK_Code && BANK_BrnPosition != "")
                {
                    // Reached only when the account is shorter than the bank length. wBranchCode
                    // keeps the caller's branch before any fixed-branch override. The rebuilt
                    // account therefore merges the original branch digits with the account digits,
                    // even if BranchCode now holds BANK_FixBranchCode.
                    wBranchCode = BranchCode;

                    if (BankCode == BANK_Code && BANK_FixBranchCode != "")
                    {
                        BranchCode = BANK_FixBranchCode;
                    }

                    wAccountNo = AccountNo;
                    AccountNo = SetAccountBahtNet(GetBankDigit(AccountNo, BANK_AccLength), BANK_Code, BANK_BrnPosition, BANK_AccPosition, wBranchCode, wAccountNo);

                    if (BankCode == BANK_Code && BANK_FillAccCharacter != "")
                    {
                        // The fill prefix is tested on the saved branch but stripped from the
                        // rebuilt account, so the account loses the prefix only when the branch
                        // and the rebuilt account both carry it.
                        if (BankCode == BANK_Code && isPadChar(BANK_FillAccDigit, BANK_FillAccCharacter, wBranchCode) && isPadChar(BANK_FillAccDigit, BANK_FillAccCharacter, AccountNo))
                        {
                            AccountNo = DelzChar(BANK_FillAccDigit, BANK_FillAccCharacter, AccountNo);
                        }
                    }
                }
                else
                {
                    // The branch part is empty here, so only BANK_AccPosition places characters.
                    // When the account is shorter than the bank length, SetAccountBahtNet returns
                    // it trimmed.
                    AccountNo = SetAccountBahtNet(GetBankDigit(AccountNo, BANK_AccLength), BANK_Code, BANK_BrnPosition, BANK_AccPosition, "", AccountNo);
                }
            }
            return rs;
        }

        /// <summary>
        /// Derives a 4-character BranchCode and a sliced AccountNo for an ITMX transfer from the
        /// bank's layout row. Bank "014", and other banks above the limit, take the branch from the
        /// fixed branch or from account positions and only trim the account. At or below the limit,
        /// cases ITMX02 to ITMX04 choose by account length. Returns false only for a bank other
        /// than "014" above the limit, true otherwise. BranchCode "ERR" marks an account whose
        /// length does not fit.
        /// </summary>
        public static bool ITMXacc(ref string BankCode, ref string BranchCode, ref string AccountNo, decimal PayAmount)
        {
            bool rs = false;

            // ITMX01 below uses PayAmount > limit. With "BNT" any positive amount therefore takes
            // the false-returning path; otherwise only amounts above 2,000,000 do, and exactly
            // 2,000,000 goes on to ITMX02 to ITMX04.
            string TrfCodeOthersBank = frmMain.TrfCodeOthersBank;
            decimal TrfCodeOthersBank_Limit;

            if (TrfCodeOthersBank == "BNT")
            {
                TrfCodeOthersBank_Limit = 0;
            }
            else
            {
                TrfCodeOthersBank_Limit = 2000000;
            }

            string wBranchCode = "";
            string wAccountNo = "";

            string BANK_Code = "";
            string BANK_AccLength = "";
            string BANK_AccPosition = "";
            string BANK_BrnPosition = "";
            string BANK_FixBranchCode = "";
            int BANK_FillAccDigit = 0;
            string BANK_FillAccCharacter = "";

            #region BlBankCode
            blBANKCODE BlBankCode = new blBANKCODE();
            DataTable tblBankCode = new DataTable();
            tblBankCode = BlBankCode.SelectByPkBankCode(BankCode);

            if (tblBankCode.Rows.Count > 0)
            {
                DataRow drwBankCode = tblBankCode.Rows[0];

                if (drwBankCode["BANK_Code"] != DBNull.Value)
                {
                    BANK_Code = drwBankCode["BANK_Code"].ToString();
                }

                if (drwBankCode["BANK_AccLength"] != DBNull.Value)
                {
                    BANK_AccLength = drwBankCode["BANK_AccLength"].ToString();
                }

                if (drwBankCode["BANK_AccPosition"] != DBNull.Value)
                {
                    BANK_AccPosition = drwBankCode["BANK_AccPosition"].ToString();
                }

                if (drwBankCode["BANK_BrnPosition"] != DBNull.Value)
                {
                    BANK_BrnPosition = drwBankCode["BANK_BrnPosition"].ToString();
                }

                if (drwBankCode["BANK_FixBranchCode"] != DBNull.Value)
                {
                    BANK_FixBranchCode = drwBankCode["BANK_FixBranchCode"].ToString();
                }

                if (drwBankCode["BANK_FillAccDigit"] != DBNull.Value)
                {
                    BANK_FillAccDigit = System.Convert.ToInt16(drwBankCode["BANK_FillAccDigit"].ToString());
                }

                if (drwBankCode["BANK_FillAccCharacter"] != DBNull.Value)
                {
                    BANK_FillAccCharacter = drwBankCode["BANK_FillAccCharacter"].ToString();
                }
            }
            #endregion

            #region *** sBankBNT ***
            // For bank "014" the amount is not looked at and the result is always true.
            if (BankCode == "014")
            {
                if (BankCode == BANK_Code && BANK_FixBranchCode != "")
                {
                    // A fixed branch on a matching bank takes priority over characters picked out
                    // of the account.
                    BranchCode = FillZeroLeft(4, BANK_FixBranchCode);
                }
                else
                {
                    // BANK_BrnPosition picks the branch characters out of the account. An empty
                    // position string or a missing row gives no characters, which padding turns
                    // into "0000".
                    wBranchCode = itmxBrnPosition(BANK_BrnPosition, AccountNo);
                    BranchCode = FillZeroLeft(4, wBranchCode);
                }

                // Padding a second time leaves the 4-character value from either branch above
                // unchanged.
                BranchCode = FillZeroLeft(4, BranchCode);
                AccountNo = AccountNo.Trim();
                rs = true;
            }
            #endregion
            else if (BankCode != "014")
            {
                //***** ITMX01
                if (PayAmount > TrfCodeOthersBank_Limit)
                {
                    if (BankCode == BANK_Code && BANK_FixBranchCode != "")
                    {
                        BranchCode = FillZeroLeft(4, BANK_FixBranchCode);
                    }
                    else
                    {
                        wBranchCode = itmxBrnPosition(BANK_BrnPosition, AccountNo);
                        BranchCode = FillZeroLeft(4, wBranchCode);
                    }

                    BranchCode = FillZeroLeft(4, BranchCode);
                    AccountNo = AccountNo.Trim();
                    // This is the only assignment of false, so a caller can tell an above-limit
                    // transfer to another bank by the return value.
                    rs = false;
                } //**** ITMX02
                else
                {

                    // ITMX02 covers accounts of at most 11 characters for a matching bank. The
                    // account is parked in wBranchCode and written back, so AccountNo returns
                    // exactly as passed, untrimmed; only BranchCode changes. Because this test
                    // runs first, such short accounts never reach ITMX03 even when their length
                    // equals the bank's.
                    if (BankCode == BANK_Code && AccountNo.Length <= 11)
                    {
                        wBranchCode = AccountNo;

                        if (BankCode == BANK_Code && BANK_FixBranchCode != "")
                        {
                            BranchCode = FillZeroLeft(4, BANK_FixBranchCode);
                            AccountNo = wBranchCode;
                        }
                        else
                        {
                            BranchCode = itmxBrnPosition(BANK_BrnPosition, AccountNo);
                            BranchCode = FillZeroLeft(4, BranchCode);
                            AccountNo = wBranchCode;
                        }
                    }
                    //***** ITMX03
                    else if (BankCode == BANK_Code && AccountNo.Length >= GetBankDigit(AccountNo, BANK_AccLength))
                    {
                        // Equal length: the account and branch are both sliced from the same
                        // AccountNo. Longer than the bank length: nothing is sliced, the account
                        // is trimmed and BranchCode becomes the literal "ERR".
                        if (BankCode == BANK_Code && AccountNo.Length == GetBankDigit(AccountNo, BANK_AccLength))
                        {
                            wAccountNo = itmxAccPosition(BANK_AccPosition, AccountNo);
                            wAccountNo = wAccountNo.Trim();

                            // Order of precedence for the branch: positions picked from the
                            // account, then the fixed branch, then the caller's BranchCode padded
                            // or cut to 4.
                            if (BankCode == BANK_Code && BANK_BrnPosition != "")
                            {
                                BranchCode = itmxBrnPosition(BANK_BrnPosition, AccountNo);
                                BranchCode = FillZeroLeft(4, BranchCode);
                                AccountNo = wAccountNo;
                            }
                            else if (BankCode == BANK_Code && BANK_FixBranchCode != "")
                            {
                                BranchCode = FillZeroLeft(4, BANK_FixBranchCode);
                                AccountNo = wAccountNo;
                            }
                            else
                            {
                                BranchCode = FillZeroLeft(4, BranchCode);
                                AccountNo = wAccountNo;
                            }
                        }
                        else
                        {
                            AccountNo = AccountNo.Trim();
                            BranchCode = "ERR";
                        }
                    }
                    //***** ITMX04
                    else
                    {
                        // ITMX04 is reached for a matching bank with an account longer than 11 but
                        // shorter than the bank length, or for a bank row that is missing or does
                        // not match. Example: fill 2 and "0" turn "123456789012" into
                        // "00123456789012", which fits a bank length of "14" and is sliced as in
                        // ITMX03. A non-matching bank fails the test below on its first operand
                        // and gets "ERR".
                        wBranchCode = itmxPadChar(BANK_FillAccDigit, BANK_FillAccCharacter, AccountNo);

                        if (BankCode == BANK_Code && wBranchCode.Length == GetBankDigit(wBranchCode, BANK_AccLength))
                        {
                            wAccountNo = itmxAccPosition(BANK_AccPosition, wBranchCode);
                            wAccountNo = wAccountNo.Trim();

                            if (BankCode == BANK_Code && BANK_BrnPosition != "")
                            {
                                BranchCode = itmxBrnPosition(BANK_BrnPosition, wBranchCode);
                                BranchCode = FillZeroLeft(4, BranchCode);
                                AccountNo = wAccountNo;
                            }
                            else if (BankCode == BANK_Code && BANK_FixBranchCode != "")
                            {
                                BranchCode = FillZeroLeft(4, BANK_FixBranchCode);
                                AccountNo = wAccountNo;
                            }
                            else
                            {
                                BranchCode = FillZeroLeft(4, BranchCode);
                                AccountNo = wAccountNo;
                            }
                        }
                        else
                        {
                            AccountNo = AccountNo.Trim();
                            BranchCode = "ERR";
                        }
                    }
                    // Every ITMX02 to ITMX04 outcome returns true, including the ones that set
                    // BranchCode to "ERR".
                    rs = true;
                }
            }
            return rs;
        }

        /// <summary>
        /// Builds an account string of sLength characters from a branch part, sAcc1, and an account
        /// part, sAcc2. Each character of sBranchITMX names a 1-based slot, filled from sAcc1 at
        /// that same position. Each character of sAccountITMX names a slot counted across sAcc1
        /// followed by sAcc2. Slots left unfilled stay spaces, and only the ones at either end are
        /// trimmed away.
        /// </summary>
        static private string SetAccountBahtNet(int sLength, string sBankITMX, string sBranchITMX, string sAccountITMX, string sAcc1, string sAcc2)
        {
            string rs = "";
            int i = 0;
            int j = 0;

            string sDigit = "";
            // The length is passed as a one-entry list, so GetBankDigit3 returns sLength itself.
            int wDigit = GetBankDigit3(sAcc2, System.Convert.ToString(sLength));

            // sDigit starts as wDigit spaces, one per output slot. Each placement below swaps out
            // exactly one slot.
            for (i = 1; i <= wDigit; i++)
            {
                sDigit = " " + sDigit;
            }

            if (sDigit.Length > 0)
            {
                string wPosition;

                // First phase: place branch characters, chosen by whether branch plus account
                // exactly fill, overfill or underfill the template.
                if (sAcc1.Length + sAcc2.Length == wDigit)
                {
                    for (i = 1; i <= sBranchITMX.Length; i++)
                    {
                        wPosition = sBranchITMX.Substring(i - 1, 1);
                        wPosition = itmxGetPosition(wPosition).ToString();

                        if (sAcc1.Length >= System.Int32.Parse(wPosition))
                        {
                            for (j = 1; j <= sAcc1.Length; j++)
                            {
                                if (System.Int32.Parse(wPosition) == j)
                                {
                                    // The inner loop only finds j equal to the position, so this
                                    // copies sAcc1's character at that position into the same
                                    // slot. For example, position 2 copies the second branch
                                    // character into slot 2.
                                    sDigit = sDigit.Substring(0, System.Int32.Parse(wPosition) - 1) + sAcc1.Substring(System.Int32.Parse(wPosition) - 1, 1) + sDigit.Substring(System.Int32.Parse(wPosition), sDigit.Length - System.Int32.Parse(wPosition));
                                }
                            }
                        }
                    }
                }
                else if (sAcc1.Length + sAcc2.Length > wDigit)
                {
                    // When the parts overfill the template, the branch is first cut to its
                    // rightmost sBranchITMX.Length characters. For example, branch "0012" with
                    // positions "12" becomes "12".
                    if (sBranchITMX.Length < sAcc1.Length)
                    {
                        sAcc1 = sAcc1.Substring(sAcc1.Length - sBranchITMX.Length, sBranchITMX.Length);
                    }

                    for (i = 1; i <= sBranchITMX.Length; i++)
                    {
                        wPosition = sBranchITMX.Substring(i - 1, 1);
                        wPosition = itmxGetPosition(wPosition).ToString();

                        if (sAcc1.Length >= System.Int32.Parse(wPosition))
                        {
                            for (j = 1; j <= sAcc1.Length; j++)
                            {
                                if (System.Int32.Parse(wPosition) == j)
                                {
                                    sDigit = sDigit.Substring(0, System.Int32.Parse(wPosition) - 1) + sAcc1.Substring(System.Int32.Parse(wPosition) - 1, 1) + sDigit.Substring(System.Int32.Parse(wPosition), sDigit.Length - System.Int32.Parse(wPosition));
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Underfilled template: nothing is placed and the account part is used as it
                    // is. The second phase then takes the same case, so the result is sAcc2
                    // trimmed.
                    sDigit = sAcc2;
                }

                i = 0;
                j = 0;

                // Second phase: place account characters. The sums are taken again after sAcc1 may
                // have been shortened, so this test can pick a different case from the first. If
                // the sum now falls short of wDigit, the branch characters placed above are
                // overwritten by sAcc2.
                if (sAcc1.Length + sAcc2.Length == wDigit)
                {
                    for (i = 1; i <= sAccountITMX.Length; i++)
                    {
                        wPosition = sAccountITMX.Substring(i - 1, 1);
                        wPosition = itmxGetPosition(wPosition).ToString();

                        if ((sAcc1.Length + sAcc2.Length) >= System.Int32.Parse(wPosition))
                        {
                            for (j = sAcc1.Length; j <= (sAcc1.Length + sAcc2.Length); j++)
                            {
                                if (System.Int32.Parse(wPosition) == j)
                                {
                                    // Slot p takes sAcc2's character at p minus the branch length.
                                    // Example: sAcc1 "12", sAcc2 "34567890", length 10, branch
                                    // positions "12" and account positions "3456789A". Slot 3 gets
                                    // sAcc2[0] '3' and slot A (10) gets sAcc2[7] '0', giving
                                    // "1234567890".
                                    sDigit = sDigit.Substring(0, System.Int32.Parse(wPosition) - 1) + sAcc2.Substring(System.Int32.Parse(wPosition) - sAcc1.Length - 1, 1) + sDigit.Substring(System.Int32.Parse(wPosition), sDigit.Length - System.Int32.Parse(wPosition));
                                }
                            }
                        }
                    }
                }
                else if (sAcc1.Length + sAcc2.Length > wDigit)
                {
                    if (sAccountITMX.Length < sAcc2.Length)
                    {
                        // When the parts overfill the template, the account is likewise cut to its
                        // rightmost sAccountITMX.Length characters before placement.
                        sAcc2 = sAcc2.Substring(sAcc2.Length - sAccountITMX.Length, sAccountITMX.Length);
                    }

                    for (i = 1; i <= sAccountITMX.Length; i++)
                    {
                        wPosition = sAccountITMX.Substring(i - 1, 1);
                        wPosition = itmxGetPosition(wPosition).ToString();

                        if ((sAcc1.Length + sAcc2.Length) >= System.Int32.Parse(wPosition))
                        {
                            for (j = sAcc1.Length; j <= (sAcc1.Length + sAcc2.Length); j++)
                            {
                                if (System.Int32.Parse(wPosition) == j)
                                {
                                    sDigit = sDigit.Substring(0, System.Int32.Parse(wPosition) - 1) + sAcc2.Substring(System.Int32.Parse(wPosition) - sAcc1.Length - 1, 1) + sDigit.Substring(System.Int32.Parse(wPosition), sDigit.Length - System.Int32.Parse(wPosition));
                                }
                            }
                        }
                    }
                }
                else
                {
                    sDigit = sAcc2;
                }
            }

            // Trim drops unfilled spaces at both ends but leaves any gaps inside the account.
            rs = sDigit.Trim();

            return rs;
        }

        /// <summary>
        /// Strips a prefix made of sFillLength copies of sFillChr; for example, (2, "0", "00123")
        /// gives "123". The input must be strictly longer than the prefix. Otherwise, or when the
        /// prefix is absent, the result is an empty string rather than the input.
        /// </summary>
        static private string DelzChar(int sFillLength, string sFillChr, string sBranchITMX)
        {
            string rs = "";
            int i;
            string sDigit = "";

            for (i = 1; i <= sFillLength; i++)
            {
                sDigit = sFillChr.ToString() + sDigit;
            }

            if (sBranchITMX.Length > sFillLength)
            {
                if (sBranchITMX.Substring(0, sFillLength) == sDigit)
                {
                    rs = sBranchITMX.Substring(sFillLength, sBranchITMX.Length - sFillLength);
                }
            }

            return rs;
        }

        /// <summary>
        /// Tests for the same prefix that DelzChar removes, but it also accepts input exactly as
        /// long as the prefix. For example, (2, "0", "0012") is true and (2, "0", "1200") is false.
        /// </summary>
        static private bool isPadChar(int sFillLength, string sFillChr, string sBranchITMX)
        {
            bool rs = false;
            int i;
            string sDigit = "";

            for (i = 1; i <= sFillLength; i++)
            {
                sDigit = sFillChr.ToString() + sDigit;
            }

            if (sBranchITMX.Length >= sFillLength)
            {
                if (sBranchITMX.Substring(0, sFillLength) == sDigit)
                {
                    rs = true;
                }
            }
            return rs;
        }

        /// <summary>
        /// Turns a comma-separated BANK_AccLength list into one expected account length. Each entry
        /// goes through Int32.Parse, so an empty list or a non-numeric entry throws.
        /// </summary>
        static private int GetBankDigit(string sAcno, string szAccLength)
        {
            int rs = 0;

            string[] szAccLengthArray = szAccLength.Split(',');

            int intMinimum = szAccLengthArray.GetLowerBound(0);
            int intHighest = szAccLengthArray.GetUpperBound(0);

            foreach (string szLength in szAccLengthArray)
            {
                // Each entry is compared with the array's upper index, count minus one, not with
                // sAcno's length. An entry above that index always replaces rs; an entry at or
                // below it replaces rs only when it equals sAcno's length. So "10,12" (upper index
                // 1) gives 12 for any account, and "10" gives 10.
                if (System.Int32.Parse(szLength) <= intHighest)
                {
                    if (sAcno.Length == System.Int32.Parse(szLength))
                    {
                        rs = System.Int32.Parse(szLength);
                    }
                }
                else
                {
                    rs = System.Int32.Parse(szLength);
                }
            }

            return rs;
        }

        /// <summary>
        /// Both branches assign the parsed entry, so the result is always the last entry of the
        /// list. Parsing rules are the same as in GetBankDigit.
        /// </summary>
        static private int GetBankDigit3(string sAcno, string szAccLength)
        {
            int rs = 0;

            string[] szAccLengthArray = szAccLength.Split(',');

            int intMinimum = szAccLengthArray.GetLowerBound(0);
            int intHighest = szAccLengthArray.GetUpperBound(0);

            foreach (string szLength in szAccLengthArray)
            {
                if (System.Int32.Parse(szLength) <= intHighest)
                {
                    rs = System.Int32.Parse(szLength);
                }
                else
                {
                    rs = System.Int32.Parse(szLength);
                }
            }

            return rs;
        }

        /// <summary>
        /// Picks characters out of sAcno in the order given by sAccPosition, with each position
        /// character decoded by itmxGetPosition as a 1-based index. For example, positions "5678"
        /// on "1234567890" give "5678", and "A1" gives "01".
        /// </summary>
        static private string itmxAccPosition(string sAccPosition, string sAcno)
        {
            string rs;

            try
            {
                string sAccPositionValue;

                rs = "";

                if (sAccPosition.Length > 0)
                {
                    for (int i = 1; i <= sAccPosition.Length; i++)
                    {
                        sAccPositionValue = sAccPosition.Substring(i - 1, 1);
                        sAccPositionValue = itmxGetPosition(System.Convert.ToString(sAccPositionValue)).ToString();
                        // A position past the end of sAcno is skipped, so a short account yields a
                        // shorter result instead of an error.
                        if (sAcno.Length >= System.Int32.Parse(sAccPositionValue))
                        {
                            rs = rs + sAcno.Substring(System.Int32.Parse(sAccPositionValue) - 1, 1);
                        }
                    }
                }
            }
            catch
            {
                // A position character that decodes to 0, such as "0" or a symbol, makes Substring
                // throw on index -1. The whole of sAcno is then returned unpicked.
                rs = sAcno;
            }

            return rs;
        }

        /// <summary>
        /// Same picking as itmxAccPosition, used with branch-position strings. For example,
        /// positions "123" on "1234567890" give "123", which ITMXacc then left-pads to "0123". A
        /// 0-decoding character again returns all of sAcno.
        /// </summary>
        static private string itmxBrnPosition(string sBrnPosition, string sAcno)
        {
            string rs;

            try
            {
                string sBrnPositionValue;

                rs = "";

                if (sBrnPosition.Length > 0)
                {
                    for (int i = 1; i <= sBrnPosition.Length; i++)
                    {
                        sBrnPositionValue = sBrnPosition.Substring(i - 1, 1);
                        sBrnPositionValue = itmxGetPosition(System.Convert.ToString(sBrnPositionValue)).ToString();
                        if (sAcno.Length >= System.Int32.Parse(sBrnPositionValue))
                        {
                            rs = rs + sAcno.Substring(System.Int32.Parse(sBrnPositionValue) - 1, 1);
                        }
                    }
                }
            }
            catch
            {
                rs = sAcno;
            }
            return rs;
        }

        /// <summary>
        /// Prefixes sAcno with sFillLength copies of sFillChr; a count of 0 or less leaves it as
        /// is. ITMXacc compares the padded length with the bank length to decide whether the
        /// account can be sliced.
        /// </summary>
        static private string itmxPadChar(int sFillLength, string sFillChr, string sAcno)
        {
            int i;

            string sDigit = "";

            for (i = 1; i <= sFillLength; i++)
            {
                sDigit = sFillChr.ToString() + sDigit;
            }

            return sDigit + sAcno;
        }

        /// <summary>
        /// Decodes one position character to a 1-based index. "1" to "9" map to 1 to 9, and "A" to
        /// "Z" in either case, because of ToUpper, map to 10 to 35. One character can therefore
        /// address up to 35 positions.
        /// </summary>
        static private int itmxGetPosition(string sChrPositon)
        {
            int rs;

            switch (sChrPositon.ToUpper())
            {
                case "1":
                    rs = 1;
                    break;
                case "2":
                    rs = 2;
                    break;
                case "3":
                    rs = 3;
                    break;
                case "4":
                    rs = 4;
                    break;
                case "5":
                    rs = 5;
                    break;
                case "6":
                    rs = 6;
                    break;
                case "7":
                    rs = 7;
                    break;
                case "8":
                    rs = 8;
                    break;
                case "9":
                    rs = 9;
                    break;
                case "A":
                    rs = 10;
                    break;
                case "B":
                    rs = 11;
                    break;
                case "C":
                    rs = 12;
                    break;
                case "D":
                    rs = 13;
                    break;
                case "E":
                    rs = 14;
                    break;
                case "F":
                    rs = 15;
                    break;
                case "G":
                    rs = 16;
                    break;
                case "H":
                    rs = 17;
                    break;
                case "I":
                    rs = 18;
                    break;
                case "J":
                    rs = 19;
                    break;
                case "K":
                    rs = 20;
                    break;
                case "L":
                    rs = 21;
                    break;
                case "M":
                    rs = 22;
                    break;
                case "N":
                    rs = 23;
                    break;
                case "O":
                    rs = 24;
                    break;
                case "P":
                    rs = 25;
                    break;
                case "Q":
                    rs = 26;
                    break;
                case "R":
                    rs = 27;
                    break;
                case "S":
                    rs = 28;
                    break;
                case "T":
                    rs = 29;
                    break;
                case "U":
                    rs = 30;
                    break;
                case "V":
                    rs = 31;
                    break;
                case "W":
                    rs = 32;
                    break;
                case "X":
                    rs = 33;
                    break;
                case "Y":
                    rs = 34;
                    break;
                case "Z":
                    rs = 35;
                    break;
                // Anything else, including "0", maps to 0. SetAccountBahtNet's branch loop never
                // matches 0, and the itmx*Position pickers fall back to the whole input on it.
                default:
                    rs = 0;
                    break;
            }

            return rs;
        }

        /// <summary>
        /// Returns the SHA-1 hash of source as lowercase hex, with the byte encoding of source
        /// chosen by name.
        /// </summary>
        static public string ToHash(string source, string strEncodingWrite)
        {
            using (SHA1 s = new SHA1Managed())
            {
	            byte[] hash = s.ComputeHash( System.Text.Encoding.UTF8.GetBytes(source) );

                // The name is compared in lowercase against five known names. Every case,
                // including the fallback, recomputes the hash, so the output depends only on the
                // encoding chosen here.
                switch (strEncodingWrite.ToLower())
                {
                    case "ascii":
                        hash = s.ComputeHash(System.Text.Encoding.ASCII.GetBytes(source));
                        break;
                    case "unicode":
                        hash = s.ComputeHash(System.Text.Encoding.Unicode.GetBytes(source));
                        break;
                    case "utf32":
                        hash = s.ComputeHash(System.Text.Encoding.UTF32.GetBytes(source));
                        break;
                    case "utf7":
                        hash = s.ComputeHash(System.Text.Encoding.UTF7.GetBytes(source));
                        break;
                    case "utf8":
                        hash = s.ComputeHash(System.Text.Encoding.UTF8.GetBytes(source));
                        break;
                    default:
                        try
                        {
                            // Any other name is looked up with Encoding.GetEncoding. If that
                            // throws, for example on an unknown name, the platform's default
                            // encoding is used instead.
                            hash = s.ComputeHash(System.Text.Encoding.GetEncoding(strEncodingWrite).GetBytes(source));
                        }
                        catch (Exception ex)
                        {
                            ex.Message.ToString();
                            hash = s.ComputeHash(System.Text.Encoding.Default.GetBytes(source));
                        }
                        break;
                }

		        // Each byte becomes two hex digits, high nibble first, so a 20-byte SHA-1 digest
		        // yields 40 characters.
		        char[] hashChars = new char[hash.Length * 2];
                for (int i = 0; i < hash.Length; i++) 
		        {
			        byte b;
                    b = (byte)(hash[i] >> 4);
                    // Nibbles 10 to 15 plus 0x57 land on 'a' to 'f', and 0 to 9 plus 0x30 land on
                    // '0' to '9'. For example, byte 0x3F gives "3f".
                    hashChars[i * 2] = (char)(b > 9 ? b + 0x57 : b + 0x30);
			        b = (byte)(hash[i] & 0xF);
                    hashChars[i * 2 + 1] = (char)(b > 9 ? b + 0x57 : b + 0x30);
		        }
		        return new string(hashChars);
            }
        }

        /// <summary>
        /// Pads strData with leading zeros up to length, or cuts it to its first length characters
        /// when it is longer. For example, (4, "12") gives "0012" and (4, "123456") gives "1234".
        /// ITMXacc uses it for 4-character branch codes and BAHTNETacc to shorten long accounts.
        /// </summary>
        public static string FillZeroLeft(int length, string strData)
        {
            int intZero = length - strData.Length;
            string FillZero;

            if (intZero != 0)
            {
                if (intZero > 0)
                {
                    // intZero is at least 1 here, so PadRight yields exactly intZero zeros.
                    FillZero = "0".PadRight(intZero, '0') + strData;
                }
                else //intZero < 0
                {
                    FillZero = strData.Substring(0, length);
                }
            }
            else
            {
                FillZero = strData;
            }

            return FillZero;
        }

        /// <summary>
        /// Mirror of FillZeroLeft with the zeros after the text; longer input again keeps its
        /// leftmost characters. For example, (5, "12") gives "12000".
        /// </summary>
        public static string FillZeroRight(int length, string strData)
        {
            int intZero = length - strData.Length;
            string FillZero;

            if (intZero != 0)
            {
                if (intZero > 0)
                {
                    FillZero = strData + "0".PadRight(intZero, '0');
                }
                else//intZero < 0
                {
                    FillZero = strData.Substring(0, length);
                }
            }
            else
            {
                FillZero = strData;
            }

            return FillZero;
        }

        /// <summary>
        /// Right-aligns strData in a field of the given length with leading spaces; for example,
        /// (5, "ab") gives "   ab". Longer text keeps its first length characters.
        /// </summary>
        public static string FillSpaceLeft(int length, string strData)
        {
            int intZero = length - strData.Length;
            string FillZero;

            if (intZero != 0)
            {
                if (intZero > 0)
                {
                    FillZero = " ".PadRight(intZero, ' ') + strData;
                }
                else //intZero < 0
                {
                    FillZero = strData.Substring(0, length);
                }
            }
            else
            {
                FillZero = strData;
            }

            return FillZero;
        }

        /// <summary>
        /// Left-aligns strData with trailing spaces; for example, (5, "ab") gives "ab   ". Longer
        /// text is cut to its first length characters as in the other fill helpers.
        /// </summary>
        public static string FillSpaceRight(int length, string strData)
        {
            int intZero = length - strData.Length;
            string FillZero;

            if (intZero != 0)
            {
                if (intZero > 0)
                {
                    FillZero = strData + " ".PadRight(intZero, ' ');
                }
                else//intZero < 0
                {
                    FillZero = strData.Substring(0, length);
                }
            }
            else
            {
                FillZero = strData;
            }

            return FillZero;
        }

        /// <summary>
        /// Parses with decimal.Parse under the current culture, so signs and separators follow that
        /// culture's rules. Null, empty, malformed or out-of-range text makes Parse throw, and the
        /// method returns false.
        /// </summary>
        public static bool IsDecimal(string value)
        {
            bool rs = true;

            try
            {
                decimal decConvert = decimal.Parse(value);
            }
            catch
            {
                rs = false;
            }

            return rs;
        }

        /// <summary>
        /// Only the ASCII digits 0 to 9 count, so signs, decimal points, spaces and digits from
        /// other scripts fail. An empty string passes because no character is checked, and a null
        /// value throws from ToCharArray.
        /// </summary>
        public static bool IsNumeric(string value)
        {
            bool rs = true;

            char[] cTemp = "0123456789".ToCharArray();
            char[] cTemp2 = value.ToCharArray();

            for (int i = 0; i < cTemp2.Length; i++)
            {
                bool found = false;

                for (int j = 0; j < cTemp.Length; j++)
                {
                    if (cTemp2[i] == cTemp[j])
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    rs = false;
                    break;
                }
            }

            return rs;
        }

        /// <summary>
        /// Checks a 10-digit account number against its last digit. Any other length returns false
        /// without parsing.
        /// </summary>
        public static bool ValidSCBAccount(string Acct)
        {
            bool rs = false;

            int[] aAccount = new int[10];
            int A1;
            int lenAcct;

            lenAcct = Acct.Length;

            if (lenAcct != 10)
            {
                rs = false;
            }
            else
            {
                for (int i = 0; i < 10; i++)
                {
                    // Int32.Parse throws FormatException on a non-digit, so a 10-character value
                    // must be all digits to reach the checksum.
                    aAccount[i] = System.Int32.Parse(Acct.Substring(i, 1));
                }

                // The weights are 4,3,2,7,6,5,4,3,2 on the first nine digits, and the check digit
                // is (10 minus sum mod 10) mod 10. For "123456789x" the sum is 174, 174 mod 10 is
                // 4, so x must be 6: "1234567896" passes and "1234567890" fails.
                A1 = (10 - (((aAccount[0] * 4) + (aAccount[1] * 3) + (aAccount[2] * 2) + (aAccount[3] * 7) + (aAccount[4] * 6) + (aAccount[5] * 5) + (aAccount[6] * 4) + (aAccount[7] * 3) + (aAccount[8] * 2)) % 10)) % 10;

                if (aAccount[9] == A1)
                {
                    rs = true;
                }
            }
            return rs;
        }
    }
}
