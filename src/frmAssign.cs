/*
 * Edits the links between one master record, picked by MasterName and identified by Key, and its
 * related records: the users of a company profile, the users of a company account, or the
 * companies of a user. On load, a business-layer _Left query fills lsbLeft and a _Right query
 * fills lsbRight, each row wrapped in a ListItem. Buttons and double-clicks move items between the
 * two lists, and nothing is written until OK. OK sends every item still in lsbRight, with a
 * primary flag, to the matching TransInsert method. Key, Value and MasterName must be set before
 * the form loads.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using S1.Business;

namespace EldaNex
{
    public partial class frmAssign : Form
    {
        public bool Status = false;
        private CultureInfo culture = new CultureInfo("en-US");
        private string _Key;
        /// <summary>
        /// Every case converts this with Convert.ToInt64, so it must hold a numeric string;
        /// otherwise Load and OK report a FormatException through their catch blocks.
        /// </summary>
        public string Key { get { return _Key; } set { _Key = value; } }
        private string _Value;
        public string Value { get { return _Value; } set { _Value = value; } }
        private string _Action;
        public string Action { get { return _Action; } set { _Action = value; } }
        private string _MasterName;
        /// <summary>
        /// Must equal one of the exact strings "COMPANY PROFILES", "COMPANY ACCOUNT" or "USER-ID";
        /// any other value leaves both lists empty, and OK saves nothing.
        /// </summary>
        public string MasterName { get { return _MasterName; } set { _MasterName = value; } }

        private DataSet dsSource = new DataSet("DataSetName");
        /// <summary>
        /// This and intUserno_Default hold the primary assignment read at load, as strings, so that
        /// OK can mark the matching item again. Both stay null when no row is flagged.
        /// </summary>
        private string intComno_Default;
        private string intUserno_Default;

        public frmAssign()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the chosen case's queries run. An exception stops loading where it occurs, so a
        /// list whose AddRange comes after the failing row stays empty.
        /// </summary>
        private void frmAssign_Load(object sender, EventArgs e)
        {
            // Shown as is unless the COMPANY ACCOUNT case replaces it below.
            txtKeyGroup.Text = this.Value;
            try
            {
                S1.Business.blCOMUSERID obj1 = new S1.Business.blCOMUSERID();
                DataTable tbl1 = new DataTable();
                switch (this.MasterName)
                {
                    case "COMPANY PROFILES":
                        S1.Business.blCOMUSERID obj2 = new S1.Business.blCOMUSERID();
                        DataTable tbl2 = new DataTable();
                        lblKeyGroup.Text = "Corp. ID : ";
                        tbl2 = obj1.SelectByPkComcode_Left(Convert.ToInt64(this.Key));
                        var Data2 = new ListItem[tbl2.Rows.Count];
                        for (int i = 0; i < tbl2.Rows.Count; i++)
                        {
                            Data2[i] = new ListItem { Id = Convert.ToInt64(tbl2.Rows[i]["UserNo"].ToString()), Name = tbl2.Rows[i]["LogOnName"].ToString() };
                        }
                        lsbLeft.Items.AddRange(Data2);
                        tbl2 = obj2.SelectByPkComcode_Right(Convert.ToInt64(this.Key));
                        var Data3 = new ListItem[tbl2.Rows.Count];
                        for (int i = 0; i < tbl2.Rows.Count; i++)
                        {
                            Data3[i] = new ListItem { Id = Convert.ToInt64(tbl2.Rows[i]["UserNo"].ToString()), Name = tbl2.Rows[i]["LogOnName"].ToString() };
                            // The value goes through ToString before Convert.ToBoolean, so a
                            // DBNull gives an empty string, which throws. When several rows are
                            // flagged, the last one wins.
                            if (Convert.ToBoolean(tbl2.Rows[i]["Primary"].ToString()) == true)
                            {
                                intComno_Default = this.Key;
                                intUserno_Default = tbl2.Rows[i]["UserNo"].ToString();
                            }
                        }
                        lsbRight.Items.AddRange(Data3);
                        break;
                    case "COMPANY ACCOUNT":
                        lblKeyGroup.Text = "Account : ";
                        S1.Business.blCOMACCOUNT objAcc = new S1.Business.blCOMACCOUNT();
                        DataTable tblAcc = new DataTable();
                        // If AccountNo is null but AccountName is "Sales", the text becomes Value
                        // + "  Sales", because the name is appended to whatever the box already
                        // holds.
                        tblAcc = objAcc.SelectByIxRecno(Convert.ToInt64(this.Key));
                        if (tblAcc.Rows.Count > 0)
                        {
                            DataRow dr = tblAcc.Rows[0];
                            if (dr["AccountNo"] != System.DBNull.Value)
                            {
                                txtKeyGroup.Text = dr["AccountNo"].ToString();
                            }
                            if (dr["AccountName"] != System.DBNull.Value)
                            {
                                txtKeyGroup.Text = txtKeyGroup.Text + "  " + dr["AccountName"].ToString();
                            }
                        }
                        S1.Business.blCOMACCOUNTUSERID obj22 = new S1.Business.blCOMACCOUNTUSERID();
                        DataTable tbl22 = new DataTable();
                        tbl22 = obj22.SelectByPkComAccUser_Left(Convert.ToInt64(this.Key));
                        var Data22 = new ListItem[tbl22.Rows.Count];
                        for (int i = 0; i < tbl22.Rows.Count; i++)
                        {
                            Data22[i] = new ListItem { Id = Convert.ToInt64(tbl22.Rows[i]["UserNo"].ToString()), Name = tbl22.Rows[i]["LogOnName"].ToString() };
                        }
                        lsbLeft.Items.AddRange(Data22);
                        S1.Business.blCOMACCOUNTUSERID obj222 = new S1.Business.blCOMACCOUNTUSERID();
                        DataTable tbl222 = new DataTable();
                        tbl222 = obj222.SelectByPkComAccUser_Right(Convert.ToInt64(this.Key));
                        var Data222 = new ListItem[tbl222.Rows.Count];
                        for (int i = 0; i < tbl222.Rows.Count; i++)
                        {
                            Data222[i] = new ListItem { Id = Convert.ToInt64(tbl222.Rows[i]["UserNo"].ToString()), Name = tbl222.Rows[i]["LogOnName"].ToString() };
                        }
                        lsbRight.Items.AddRange(Data222);
                        break;
                    case "USER-ID":
                        lblKeyGroup.Text = "User-ID : ";
                        tbl1 = obj1.SelectByPkUserno_Left(Convert.ToInt64(this.Key));
                        var Data = new ListItem[tbl1.Rows.Count];
                        for (int i = 0; i < tbl1.Rows.Count; i++)
                        {
                            // For ComNo 3 with code "C01" and short name "Main", the item has Id 3
                            // and shows "C01  Main".
                            Data[i] = new ListItem { Id = Convert.ToInt64(tbl1.Rows[i]["ComNo"].ToString()), Name = tbl1.Rows[i]["COMcode"].ToString() + "  " + tbl1.Rows[i]["COMshtName"].ToString() };
                        }
                        lsbLeft.Items.AddRange(Data);
                        tbl1 = obj1.SelectByPkUserno_Right(Convert.ToInt64(this.Key));
                        var Data1 = new ListItem[tbl1.Rows.Count];
                        for (int i = 0; i < tbl1.Rows.Count; i++)
                        {
                            Data1[i] = new ListItem { Id = Convert.ToInt64(tbl1.Rows[i]["ComNo"].ToString()), Name = tbl1.Rows[i]["COMcode"].ToString() + "  " + tbl1.Rows[i]["COMshtName"].ToString() };
                            if (Convert.ToBoolean(tbl1.Rows[i]["Primary"].ToString()) == true)
                            {
                                intComno_Default = tbl1.Rows[i]["ComNo"].ToString();
                                // The user is the fixed side here, so only the company number
                                // varies; COMPANY PROFILES stores the reverse.
                                intUserno_Default = this.Key;
                            }
                        }
                        lsbRight.Items.AddRange(Data1);
                        break;
                    default: break;
                }
            }
            catch (Exception ex)
            {
                // The caption uses MasterName, matching the other handlers' error boxes.
                MessageBox.Show(ex.Message, "Assigned " + this.MasterName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The form stays open when Saved is false, including for an unknown MasterName, so the
        /// user can retry or cancel.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            bool Saved = false;
            try
            {
                S1.Business.blCOMUSERID obj = new S1.Business.blCOMUSERID();
                DataTable tbl = new DataTable();
                DataTable _tbl = new DataTable();
                DataTable tblAssigned = new DataTable();
                // Every value is added as a string, including PRIMARY as "true" or "false".
                tblAssigned.Columns.Add("ID");
                tblAssigned.Columns.Add("NAME");
                tblAssigned.Columns.Add("PRIMARY");
                S1.Business.blCOMACCOUNTUSERID objAcc = new S1.Business.blCOMACCOUNTUSERID();
                switch (this.MasterName)
                {
                    case "USER-ID":
                        foreach (ListItem obj2 in lsbRight.Items)
                        {
                            // With Key "7" and a primary row for ComNo 3, load stored "3" and "7",
                            // so the item with Id 3 gets "true". If that item was moved out of
                            // lsbRight, no row is marked primary.
                            if (intComno_Default == obj2.Id.ToString() && intUserno_Default == this.Key)
                                tblAssigned.Rows.Add(obj2.Id, obj2.Name, "true");
                            else
                                tblAssigned.Rows.Add(obj2.Id, obj2.Name, "false");
                        }
                        Saved = obj.TransInsertPkUserno(Convert.ToInt64(this.Key), tblAssigned);
                        break;
                    case "COMPANY PROFILES":
                        foreach (ListItem obj2 in lsbRight.Items)
                        {
                            if (intComno_Default == this.Key && intUserno_Default == obj2.Id.ToString())
                                tblAssigned.Rows.Add(obj2.Id, obj2.Name, "true");
                            else
                                tblAssigned.Rows.Add(obj2.Id, obj2.Name, "false");
                        }
                        Saved = obj.TransInsertPkComcode(Convert.ToInt64(this.Key), tblAssigned);
                        break;
                    case "COMPANY ACCOUNT":
                        foreach (ListItem obj2 in lsbRight.Items)
                        {
                            // This case never reads a primary flag at load, so every row goes out
                            // as "false".
                            tblAssigned.Rows.Add(obj2.Id, obj2.Name, "false");
                        }
                        Saved = objAcc.TransInsertPkComAccUser(Convert.ToInt64(this.Key), tblAssigned);
                        break;
                    default: break;
                }
                if (Saved) { this.Close(); }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Assigned " + this.MasterName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// lsbRight sits on the left of the form (x 86) and lsbLeft on the right (x 367), which is
        /// why btnRight shows "&lt;" and moves from lsbLeft into lsbRight.
        /// </summary>
        private void lsbRight_DoubleClick(object sender, EventArgs e)
        {
            moveItems(lsbRight, lsbLeft);
        }

        private void lsbLeft_DoubleClick(object sender, EventArgs e)
        {
            moveItems(lsbLeft, lsbRight);
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            moveItems(lsbLeft, lsbRight);
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            moveItems(lsbRight, lsbLeft);
        }

        private void btnRightAll_Click(object sender, EventArgs e)
        {
            moveAllItems(lsbLeft, lsbRight);
        }

        private void btnLeftAll_Click(object sender, EventArgs e)
        {
            moveAllItems(lsbRight, lsbLeft);
        }

        /// <summary>
        /// Moves only the selected items, keeping their order in the source list; with nothing
        /// selected it returns without change.
        /// </summary>
        private void moveItems(ListBox from, ListBox to)
        {
            try
            {
                if (from.SelectedItems.Count == 0)
                    return;
                // The selection is copied first, because removing items from the source changes
                // its SelectedItems collection while it would still be read.
                object[] items = new object[from.SelectedItems.Count];
                from.SelectedItems.CopyTo(items, 0);
                // Items are appended after what the target already holds; they are not sorted.
                to.Items.AddRange(items);
                from.BeginUpdate();
                // Remove takes the first item equal to o; ListItem does not override Equals, so
                // this matches the same instance.
                foreach (object o in items)
                    from.Items.Remove(o);
                from.EndUpdate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Assigned " + this.MasterName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Moves every item regardless of selection.
        /// </summary>
        private void moveAllItems(ListBox from, ListBox to)
        {
            try
            {
                int itemCount = from.Items.Count;
                // Walking from the last index down keeps RemoveAt from shifting items not yet
                // visited. As a result, the target receives them reversed: source A, B, C is
                // appended as C, B, A.
                for (int i = itemCount - 1; i >= 0; i--)
                {
                    to.Items.Add(from.Items[i]);
                    from.Items.RemoveAt(i);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Assigned " + this.MasterName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Carries one related record: Id is the number the save methods receive, and Name is the
        /// display text.
        /// </summary>
        private sealed class ListItem : IComparable<ListItem>
        {
            public long Id;
            public string Name;

            public int CompareTo(ListItem other)
            {
                // Orders by Id only, and any instance sorts after null.
                return other == null ? 1 : Id.CompareTo(other.Id);
            }

            /// <summary>
            /// ListBox shows items through ToString, so this text is what the user sees.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }

    }
}
