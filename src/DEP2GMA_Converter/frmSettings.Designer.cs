namespace DEP2GMA_Converter
{
    partial class frmSettings
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblSorting = new System.Windows.Forms.Label();
            this.cmbSorting = new System.Windows.Forms.ComboBox();
            this.lblFixtureType = new System.Windows.Forms.Label();
            this.numFixtureType = new System.Windows.Forms.NumericUpDown();
            this.chkIgnoreWithoutID = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numFixtureType)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSorting
            // 
            this.lblSorting.AutoSize = true;
            this.lblSorting.Location = new System.Drawing.Point(12, 15);
            this.lblSorting.Name = "lblSorting";
            this.lblSorting.Size = new System.Drawing.Size(43, 13);
            this.lblSorting.TabIndex = 0;
            this.lblSorting.Text = "Sorting:";
            // 
            // cmbSorting
            // 
            this.cmbSorting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSorting.FormattingEnabled = true;
            this.cmbSorting.Items.AddRange(new object[] {
            "CSV file order",
            "Fixture ID"});
            this.cmbSorting.Location = new System.Drawing.Point(140, 12);
            this.cmbSorting.Name = "cmbSorting";
            this.cmbSorting.Size = new System.Drawing.Size(150, 21);
            this.cmbSorting.TabIndex = 1;
            // 
            // lblFixtureType
            // 
            this.lblFixtureType.AutoSize = true;
            this.lblFixtureType.Location = new System.Drawing.Point(12, 43);
            this.lblFixtureType.Name = "lblFixtureType";
            this.lblFixtureType.Size = new System.Drawing.Size(110, 13);
            this.lblFixtureType.TabIndex = 2;
            this.lblFixtureType.Text = "Default Fixture Type:";
            // 
            // numFixtureType
            // 
            this.numFixtureType.Location = new System.Drawing.Point(140, 41);
            this.numFixtureType.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numFixtureType.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFixtureType.Name = "numFixtureType";
            this.numFixtureType.Size = new System.Drawing.Size(150, 20);
            this.numFixtureType.TabIndex = 3;
            this.numFixtureType.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkIgnoreWithoutID
            // 
            this.chkIgnoreWithoutID.AutoSize = true;
            this.chkIgnoreWithoutID.Location = new System.Drawing.Point(15, 70);
            this.chkIgnoreWithoutID.Name = "chkIgnoreWithoutID";
            this.chkIgnoreWithoutID.Size = new System.Drawing.Size(190, 17);
            this.chkIgnoreWithoutID.TabIndex = 4;
            this.chkIgnoreWithoutID.Text = "Ignore entries without Fixture ID";
            this.chkIgnoreWithoutID.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(134, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(215, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(302, 135);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkIgnoreWithoutID);
            this.Controls.Add(this.numFixtureType);
            this.Controls.Add(this.lblFixtureType);
            this.Controls.Add(this.cmbSorting);
            this.Controls.Add(this.lblSorting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.VisibleChanged += new System.EventHandler(this.frmSettings_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.numFixtureType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSorting;
        private System.Windows.Forms.ComboBox cmbSorting;
        private System.Windows.Forms.Label lblFixtureType;
        private System.Windows.Forms.NumericUpDown numFixtureType;
        private System.Windows.Forms.CheckBox chkIgnoreWithoutID;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
