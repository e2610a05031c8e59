using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EldaNex
{
    partial class frmUserID
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblLogOnName;
        private System.Windows.Forms.TextBox txtLogOnName;
        private System.Windows.Forms.TextBox txtDomainUserID;
        private System.Windows.Forms.Label lblDomainUserID;
        private System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.Label lblPwd;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.GroupBox grbProperty;
        private System.Windows.Forms.CheckBox chkMenu01;
        private System.Windows.Forms.CheckBox chkMenu03;
        private System.Windows.Forms.CheckBox chkMenu02;
        private System.Windows.Forms.CheckBox chkMenu09;
        private System.Windows.Forms.CheckBox chkMenu08;
        private System.Windows.Forms.CheckBox chkMenu07;
        private System.Windows.Forms.CheckBox chkMenu06;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckBox chkMenu10;
        private System.Windows.Forms.CheckBox chkMenu13;
        private System.Windows.Forms.CheckBox chkMenu11;
        private System.Windows.Forms.CheckBox chkDisable;
        private System.Windows.Forms.CheckBox chkForce;
        private System.Windows.Forms.CheckBox chkBusy;
        private System.Windows.Forms.CheckBox chkLock;
        private System.Windows.Forms.CheckBox chkMenu12;
        private System.Windows.Forms.CheckBox chkMenu05;
        private System.Windows.Forms.CheckBox chkMenu04;
        private System.Windows.Forms.CheckBox chkMenu15;
        private System.Windows.Forms.CheckBox chkMenu16;
        private System.Windows.Forms.CheckBox chkMenu22;
        private System.Windows.Forms.CheckBox chkMenu21;
        private System.Windows.Forms.CheckBox chkMenu20;
        private System.Windows.Forms.CheckBox chkMenu19;
        private System.Windows.Forms.CheckBox chkMenu17;
        private System.Windows.Forms.CheckBox chkMenu14;
        private System.Windows.Forms.CheckBox chkMenu18;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblLogOnName = new System.Windows.Forms.Label();
            this.txtLogOnName = new System.Windows.Forms.TextBox();
            this.txtDomainUserID = new System.Windows.Forms.TextBox();
            this.lblDomainUserID = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.lblPwd = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.grbProperty = new System.Windows.Forms.GroupBox();
            this.chkMenu15 = new System.Windows.Forms.CheckBox();
            this.chkMenu16 = new System.Windows.Forms.CheckBox();
            this.chkMenu05 = new System.Windows.Forms.CheckBox();
            this.chkMenu04 = new System.Windows.Forms.CheckBox();
            this.chkMenu22 = new System.Windows.Forms.CheckBox();
            this.chkMenu21 = new System.Windows.Forms.CheckBox();
            this.chkMenu11 = new System.Windows.Forms.CheckBox();
            this.chkMenu12 = new System.Windows.Forms.CheckBox();
            this.chkMenu20 = new System.Windows.Forms.CheckBox();
            this.chkMenu19 = new System.Windows.Forms.CheckBox();
            this.chkMenu17 = new System.Windows.Forms.CheckBox();
            this.chkMenu14 = new System.Windows.Forms.CheckBox();
            this.chkMenu13 = new System.Windows.Forms.CheckBox();
            this.chkMenu10 = new System.Windows.Forms.CheckBox();
            this.chkMenu07 = new System.Windows.Forms.CheckBox();
            this.chkMenu06 = new System.Windows.Forms.CheckBox();
            this.chkMenu18 = new System.Windows.Forms.CheckBox();
            this.chkMenu03 = new System.Windows.Forms.CheckBox();
            this.chkMenu02 = new System.Windows.Forms.CheckBox();
            this.chkMenu09 = new System.Windows.Forms.CheckBox();
            this.chkMenu08 = new System.Windows.Forms.CheckBox();
            this.chkMenu01 = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.chkDisable = new System.Windows.Forms.CheckBox();
            this.chkForce = new System.Windows.Forms.CheckBox();
            this.chkBusy = new System.Windows.Forms.CheckBox();
            this.chkLock = new System.Windows.Forms.CheckBox();
            this.grbProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLogOnName
            // 
            this.lblLogOnName.Location = new System.Drawing.Point(28, 15);
            this.lblLogOnName.Name = "lblLogOnName";
            this.lblLogOnName.Size = new System.Drawing.Size(73, 13);
            this.lblLogOnName.TabIndex = 46;
            this.lblLogOnName.Text = "Login Name : ";
            this.lblLogOnName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLogOnName
            // 
            this.txtLogOnName.Location = new System.Drawing.Point(104, 12);
            this.txtLogOnName.MaxLength = 16;
            this.txtLogOnName.Name = "txtLogOnName";
            this.txtLogOnName.Size = new System.Drawing.Size(147, 20);
            this.txtLogOnName.TabIndex = 1;
            this.txtLogOnName.TextChanged += new System.EventHandler(this.txtLogOnName_TextChanged);
            this.txtLogOnName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLogOnName_KeyPress);
            // 
            // txtDomainUserID
            // 
            this.txtDomainUserID.Location = new System.Drawing.Point(104, 137);
            this.txtDomainUserID.MaxLength = 50;
            this.txtDomainUserID.Name = "txtDomainUserID";
            this.txtDomainUserID.Size = new System.Drawing.Size(207, 20);
            this.txtDomainUserID.TabIndex = 5;
            // 
            // lblDomainUserID
            // 
            this.lblDomainUserID.Location = new System.Drawing.Point(12, 140);
            this.lblDomainUserID.Name = "lblDomainUserID";
            this.lblDomainUserID.Size = new System.Drawing.Size(88, 13);
            this.lblDomainUserID.TabIndex = 70;
            this.lblDomainUserID.Text = "Domain UserID : ";
            this.lblDomainUserID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFirstName
            // 
            this.txtFirstName.Location = new System.Drawing.Point(104, 55);
            this.txtFirstName.MaxLength = 50;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(207, 20);
            this.txtFirstName.TabIndex = 2;
            // 
            // lblFirstName
            // 
            this.lblFirstName.Location = new System.Drawing.Point(35, 58);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(66, 13);
            this.lblFirstName.TabIndex = 68;
            this.lblFirstName.Text = "First Name : ";
            this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new System.Drawing.Point(104, 81);
            this.txtLastName.MaxLength = 50;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(207, 20);
            this.txtLastName.TabIndex = 3;
            // 
            // lblLastName
            // 
            this.lblLastName.Location = new System.Drawing.Point(35, 84);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(67, 13);
            this.lblLastName.TabIndex = 67;
            this.lblLastName.Text = "Last Name : ";
            this.lblLastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(104, 107);
            this.txtPwd.MaxLength = 16;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(207, 20);
            this.txtPwd.TabIndex = 4;
            // 
            // lblPwd
            // 
            this.lblPwd.Location = new System.Drawing.Point(39, 110);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(62, 13);
            this.lblPwd.TabIndex = 66;
            this.lblPwd.Text = "Password : ";
            this.lblPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(104, 172);
            this.txtDescription.MaxLength = 255;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(207, 107);
            this.txtDescription.TabIndex = 6;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(32, 175);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(69, 13);
            this.lblDescription.TabIndex = 72;
            this.lblDescription.Text = "Description : ";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grbProperty
            // 
            this.grbProperty.Controls.Add(this.chkMenu15);
            this.grbProperty.Controls.Add(this.chkMenu16);
            this.grbProperty.Controls.Add(this.chkMenu05);
            this.grbProperty.Controls.Add(this.chkMenu04);
            this.grbProperty.Controls.Add(this.chkMenu22);
            this.grbProperty.Controls.Add(this.chkMenu21);
            this.grbProperty.Controls.Add(this.chkMenu11);
            this.grbProperty.Controls.Add(this.chkMenu12);
            this.grbProperty.Controls.Add(this.chkMenu20);
            this.grbProperty.Controls.Add(this.chkMenu19);
            this.grbProperty.Controls.Add(this.chkMenu17);
            this.grbProperty.Controls.Add(this.chkMenu14);
            this.grbProperty.Controls.Add(this.chkMenu13);
            this.grbProperty.Controls.Add(this.chkMenu10);
            this.grbProperty.Controls.Add(this.chkMenu07);
            this.grbProperty.Controls.Add(this.chkMenu06);
            this.grbProperty.Controls.Add(this.chkMenu18);
            this.grbProperty.Controls.Add(this.chkMenu03);
            this.grbProperty.Controls.Add(this.chkMenu02);
            this.grbProperty.Controls.Add(this.chkMenu09);
            this.grbProperty.Controls.Add(this.chkMenu08);
            this.grbProperty.Controls.Add(this.chkMenu01);
            this.grbProperty.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.grbProperty.Location = new System.Drawing.Point(326, 49);
            this.grbProperty.Name = "grbProperty";
            this.grbProperty.Size = new System.Drawing.Size(521, 230);
            this.grbProperty.TabIndex = 73;
            this.grbProperty.TabStop = false;
            this.grbProperty.Text = "Menu Access Right";
            // 
            // chkMenu15
            // 
            this.chkMenu15.AutoSize = true;
            this.chkMenu15.Location = new System.Drawing.Point(370, 119);
            this.chkMenu15.Name = "chkMenu15";
            this.chkMenu15.Size = new System.Drawing.Size(38, 17);
            this.chkMenu15.TabIndex = 32;
            this.chkMenu15.Text = "15";
            this.chkMenu15.UseVisualStyleBackColor = true;
            this.chkMenu15.Visible = false;
            // 
            // chkMenu16
            // 
            this.chkMenu16.AutoSize = true;
            this.chkMenu16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.chkMenu16.Location = new System.Drawing.Point(370, 142);
            this.chkMenu16.Name = "chkMenu16";
            this.chkMenu16.Size = new System.Drawing.Size(38, 17);
            this.chkMenu16.TabIndex = 31;
            this.chkMenu16.Text = "16";
            this.chkMenu16.UseVisualStyleBackColor = true;
            this.chkMenu16.Visible = false;
            // 
            // chkMenu05
            // 
            this.chkMenu05.AutoSize = true;
            this.chkMenu05.Location = new System.Drawing.Point(370, 75);
            this.chkMenu05.Name = "chkMenu05";
            this.chkMenu05.Size = new System.Drawing.Size(120, 17);
            this.chkMenu05.TabIndex = 30;
            this.chkMenu05.Text = "Corporate Accounts";
            this.chkMenu05.UseVisualStyleBackColor = true;
            // 
            // chkMenu04
            // 
            this.chkMenu04.AutoSize = true;
            this.chkMenu04.Location = new System.Drawing.Point(370, 53);
            this.chkMenu04.Name = "chkMenu04";
            this.chkMenu04.Size = new System.Drawing.Size(86, 17);
            this.chkMenu04.TabIndex = 29;
            this.chkMenu04.Text = "Corporate ID";
            this.chkMenu04.UseVisualStyleBackColor = true;
            // 
            // chkMenu22
            // 
            this.chkMenu22.AutoSize = true;
            this.chkMenu22.Location = new System.Drawing.Point(25, 188);
            this.chkMenu22.Name = "chkMenu22";
            this.chkMenu22.Size = new System.Drawing.Size(38, 17);
            this.chkMenu22.TabIndex = 15;
            this.chkMenu22.Text = "22";
            this.chkMenu22.UseVisualStyleBackColor = true;
            this.chkMenu22.Visible = false;
            // 
            // chkMenu21
            // 
            this.chkMenu21.AutoSize = true;
            this.chkMenu21.Location = new System.Drawing.Point(25, 165);
            this.chkMenu21.Name = "chkMenu21";
            this.chkMenu21.Size = new System.Drawing.Size(38, 17);
            this.chkMenu21.TabIndex = 14;
            this.chkMenu21.Text = "21";
            this.chkMenu21.UseVisualStyleBackColor = true;
            this.chkMenu21.Visible = false;
            // 
            // chkMenu11
            // 
            this.chkMenu11.AutoSize = true;
            this.chkMenu11.Location = new System.Drawing.Point(200, 119);
            this.chkMenu11.Name = "chkMenu11";
            this.chkMenu11.Size = new System.Drawing.Size(105, 17);
            this.chkMenu11.TabIndex = 23;
            this.chkMenu11.Text = "Exchange Docs.";
            this.chkMenu11.UseVisualStyleBackColor = true;
            // 
            // chkMenu12
            // 
            this.chkMenu12.AutoSize = true;
            this.chkMenu12.Location = new System.Drawing.Point(25, 53);
            this.chkMenu12.Name = "chkMenu12";
            this.chkMenu12.Size = new System.Drawing.Size(72, 17);
            this.chkMenu12.TabIndex = 24;
            this.chkMenu12.Text = "Payments";
            this.chkMenu12.UseVisualStyleBackColor = true;
            // 
            // chkMenu20
            // 
            this.chkMenu20.AutoSize = true;
            this.chkMenu20.Location = new System.Drawing.Point(25, 142);
            this.chkMenu20.Name = "chkMenu20";
            this.chkMenu20.Size = new System.Drawing.Size(38, 17);
            this.chkMenu20.TabIndex = 13;
            this.chkMenu20.Text = "20";
            this.chkMenu20.UseVisualStyleBackColor = true;
            this.chkMenu20.Visible = false;
            // 
            // chkMenu19
            // 
            this.chkMenu19.AutoSize = true;
            this.chkMenu19.Location = new System.Drawing.Point(200, 188);
            this.chkMenu19.Name = "chkMenu19";
            this.chkMenu19.Size = new System.Drawing.Size(38, 17);
            this.chkMenu19.TabIndex = 12;
            this.chkMenu19.Text = "19";
            this.chkMenu19.UseVisualStyleBackColor = true;
            this.chkMenu19.Visible = false;
            // 
            // chkMenu17
            // 
            this.chkMenu17.AutoSize = true;
            this.chkMenu17.Location = new System.Drawing.Point(370, 165);
            this.chkMenu17.Name = "chkMenu17";
            this.chkMenu17.Size = new System.Drawing.Size(38, 17);
            this.chkMenu17.TabIndex = 28;
            this.chkMenu17.Text = "17";
            this.chkMenu17.UseVisualStyleBackColor = true;
            this.chkMenu17.Visible = false;
            // 
            // chkMenu14
            // 
            this.chkMenu14.AutoSize = true;
            this.chkMenu14.Location = new System.Drawing.Point(25, 97);
            this.chkMenu14.Name = "chkMenu14";
            this.chkMenu14.Size = new System.Drawing.Size(105, 17);
            this.chkMenu14.TabIndex = 22;
            this.chkMenu14.Text = "Payments Status";
            this.chkMenu14.UseVisualStyleBackColor = true;
            // 
            // chkMenu13
            // 
            this.chkMenu13.AutoSize = true;
            this.chkMenu13.Location = new System.Drawing.Point(25, 119);
            this.chkMenu13.Name = "chkMenu13";
            this.chkMenu13.Size = new System.Drawing.Size(97, 17);
            this.chkMenu13.TabIndex = 21;
            this.chkMenu13.Text = "Switch Corp ID";
            this.chkMenu13.UseVisualStyleBackColor = true;
            // 
            // chkMenu10
            // 
            this.chkMenu10.AutoSize = true;
            this.chkMenu10.Location = new System.Drawing.Point(200, 165);
            this.chkMenu10.Name = "chkMenu10";
            this.chkMenu10.Size = new System.Drawing.Size(103, 17);
            this.chkMenu10.TabIndex = 20;
            this.chkMenu10.Text = "Pickup Location";
            this.chkMenu10.UseVisualStyleBackColor = true;
            // 
            // chkMenu07
            // 
            this.chkMenu07.AutoSize = true;
            this.chkMenu07.Location = new System.Drawing.Point(200, 53);
            this.chkMenu07.Name = "chkMenu07";
            this.chkMenu07.Size = new System.Drawing.Size(60, 17);
            this.chkMenu07.TabIndex = 17;
            this.chkMenu07.Text = "Vendor";
            this.chkMenu07.UseVisualStyleBackColor = true;
            // 
            // chkMenu06
            // 
            this.chkMenu06.AutoSize = true;
            this.chkMenu06.Location = new System.Drawing.Point(370, 97);
            this.chkMenu06.Name = "chkMenu06";
            this.chkMenu06.Size = new System.Drawing.Size(62, 17);
            this.chkMenu06.TabIndex = 18;
            this.chkMenu06.Text = "User-ID";
            this.chkMenu06.UseVisualStyleBackColor = true;
            // 
            // chkMenu18
            // 
            this.chkMenu18.AutoSize = true;
            this.chkMenu18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.chkMenu18.Location = new System.Drawing.Point(370, 188);
            this.chkMenu18.Name = "chkMenu18";
            this.chkMenu18.Size = new System.Drawing.Size(38, 17);
            this.chkMenu18.TabIndex = 11;
            this.chkMenu18.Text = "18";
            this.chkMenu18.UseVisualStyleBackColor = true;
            this.chkMenu18.Visible = false;
            // 
            // chkMenu03
            // 
            this.chkMenu03.AutoSize = true;
            this.chkMenu03.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.chkMenu03.Location = new System.Drawing.Point(370, 30);
            this.chkMenu03.Name = "chkMenu03";
            this.chkMenu03.Size = new System.Drawing.Size(59, 17);
            this.chkMenu03.TabIndex = 25;
            this.chkMenu03.Text = "Setup";
            this.chkMenu03.UseVisualStyleBackColor = true;
            // 
            // chkMenu02
            // 
            this.chkMenu02.AutoSize = true;
            this.chkMenu02.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.chkMenu02.Location = new System.Drawing.Point(200, 30);
            this.chkMenu02.Name = "chkMenu02";
            this.chkMenu02.Size = new System.Drawing.Size(64, 17);
            this.chkMenu02.TabIndex = 19;
            this.chkMenu02.Text = "Master";
            this.chkMenu02.UseVisualStyleBackColor = true;
            // 
            // chkMenu09
            // 
            this.chkMenu09.AutoSize = true;
            this.chkMenu09.Location = new System.Drawing.Point(200, 142);
            this.chkMenu09.Name = "chkMenu09";
            this.chkMenu09.Size = new System.Drawing.Size(96, 17);
            this.chkMenu09.TabIndex = 27;
            this.chkMenu09.Text = "Products Code";
            this.chkMenu09.UseVisualStyleBackColor = true;
            this.chkMenu09.Visible = false;
            // 
            // chkMenu08
            // 
            this.chkMenu08.AutoSize = true;
            this.chkMenu08.Location = new System.Drawing.Point(200, 97);
            this.chkMenu08.Name = "chkMenu08";
            this.chkMenu08.Size = new System.Drawing.Size(79, 17);
            this.chkMenu08.TabIndex = 26;
            this.chkMenu08.Text = "Bank Code";
            this.chkMenu08.UseVisualStyleBackColor = true;
            // 
            // chkMenu01
            // 
            this.chkMenu01.AutoSize = true;
            this.chkMenu01.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.chkMenu01.Location = new System.Drawing.Point(25, 30);
            this.chkMenu01.Name = "chkMenu01";
            this.chkMenu01.Size = new System.Drawing.Size(57, 17);
            this.chkMenu01.TabIndex = 16;
            this.chkMenu01.Text = "Tools";
            this.chkMenu01.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(458, 297);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(343, 297);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 29;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkDisable
            // 
            this.chkDisable.AutoSize = true;
            this.chkDisable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.chkDisable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkDisable.Location = new System.Drawing.Point(326, 16);
            this.chkDisable.Name = "chkDisable";
            this.chkDisable.Size = new System.Drawing.Size(84, 17);
            this.chkDisable.TabIndex = 7;
            this.chkDisable.Text = "Disable user";
            this.chkDisable.UseVisualStyleBackColor = true;
            // 
            // chkForce
            // 
            this.chkForce.AutoSize = true;
            this.chkForce.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.chkForce.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkForce.Location = new System.Drawing.Point(438, 16);
            this.chkForce.Name = "chkForce";
            this.chkForce.Size = new System.Drawing.Size(124, 17);
            this.chkForce.TabIndex = 8;
            this.chkForce.Text = "Force change PWD.";
            this.chkForce.UseVisualStyleBackColor = true;
            // 
            // chkBusy
            // 
            this.chkBusy.AutoSize = true;
            this.chkBusy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.chkBusy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkBusy.Location = new System.Drawing.Point(571, 16);
            this.chkBusy.Name = "chkBusy";
            this.chkBusy.Size = new System.Drawing.Size(98, 17);
            this.chkBusy.TabIndex = 9;
            this.chkBusy.Text = "Online connect";
            this.chkBusy.UseVisualStyleBackColor = true;
            // 
            // chkLock
            // 
            this.chkLock.AutoSize = true;
            this.chkLock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.chkLock.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkLock.Location = new System.Drawing.Point(696, 16);
            this.chkLock.Name = "chkLock";
            this.chkLock.Size = new System.Drawing.Size(117, 17);
            this.chkLock.TabIndex = 10;
            this.chkLock.Text = "Lock (pwd. attemp)";
            this.chkLock.UseVisualStyleBackColor = true;
            // 
            // frmUserID
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(861, 332);
            this.Controls.Add(this.chkDisable);
            this.Controls.Add(this.chkForce);
            this.Controls.Add(this.chkBusy);
            this.Controls.Add(this.chkLock);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbProperty);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDomainUserID);
            this.Controls.Add(this.lblDomainUserID);
            this.Controls.Add(this.txtFirstName);
            this.Controls.Add(this.lblFirstName);
            this.Controls.Add(this.txtLastName);
            this.Controls.Add(this.lblLastName);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.lblPwd);
            this.Controls.Add(this.lblLogOnName);
            this.Controls.Add(this.txtLogOnName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUserID";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User-ID";
            this.Load += new System.EventHandler(this.frmUserID_Load);
            this.grbProperty.ResumeLayout(false);
            this.grbProperty.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
