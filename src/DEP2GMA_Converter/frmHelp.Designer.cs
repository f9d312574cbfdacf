namespace DEP2GMA_Converter
{
    partial class frmHelp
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
            this.txtHelp = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtHelp
            // 
            this.txtHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHelp.Location = new System.Drawing.Point(0, 0);
            this.txtHelp.Multiline = true;
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.ReadOnly = true;
            this.txtHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHelp.Size = new System.Drawing.Size(584, 331);
            this.txtHelp.TabIndex = 0;
            this.txtHelp.TabStop = false;
            this.txtHelp.Text = "1. In Depence2/R3, export the fixture list as a CSV file (comma or semicolon separated) with the columns \"Fixture ID\", \"Name\", \"DMX Line\", \"DMX Address\", \"X Pos\", \"Y Pos\", \"Z Pos\", \"X Rotation\", \"Y Rotation\" and \"Z Rotation\".\r\n\r\n" +
    "2. Click \"Load Depence2/R3 CSV\" and open the file. Every fixture type gets one row.\r\n\r\n" +
    "3. Set Import, Patch, Move and Groups for each row and enter the grandMA2 Fixture Type number. \"Dimmer\" is recommended for the import; assign the correct Fixture Types in grandMA2 afterwards. \"Settings\" holds the sorting, the default Fixture Type and whether entries without Fixture ID are ignored.\r\n\r\n" +
    "4. Click \"Export Files\" and select the ROOT of your USB memory device, or click \"Send To Console\" and enter the console IP and the macro start number.\r\n\r\n" +
    "5. On the console, import the macros from \"DEP2GMA.xml\" (Send To Console does this for you) and run them in order: import layers, patch fixtures, move fixtures, create groups.";
            // 
            // frmHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 331);
            this.Controls.Add(this.txtHelp);
            this.Name = "frmHelp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Help / Tutorial";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtHelp;
    }
}
