namespace EtLogNETDesktop
{
    partial class FormBarcodeRowSymbols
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

        private void InitializeComponent()
        {
            this.listBoxLines = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBoxLines
            // 
            this.listBoxLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxLines.FormattingEnabled = true;
            this.listBoxLines.HorizontalScrollbar = true;
            this.listBoxLines.Location = new System.Drawing.Point(0, 0);
            this.listBoxLines.Name = "listBoxLines";
            this.listBoxLines.Size = new System.Drawing.Size(800, 90);
            this.listBoxLines.TabIndex = 0;
            // 
            // FormBarcodeRowSymbols
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 90);
            this.Controls.Add(this.listBoxLines);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormBarcodeRowSymbols";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Barcode symbols";
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.ListBox listBoxLines;
    }
}
