namespace TELRINIA.Extensions.ImpactAreas
{
    partial class CoordinateForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.MapButton = new System.Windows.Forms.RadioButton();
            this.DDButton = new System.Windows.Forms.RadioButton();
            this.UTMButton = new System.Windows.Forms.RadioButton();
            this.USNGButton = new System.Windows.Forms.RadioButton();
            this.DMSButton = new System.Windows.Forms.RadioButton();
            this.DDMButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(48, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(181, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Show Coordinates In:";
            // 
            // MapButton
            // 
            this.MapButton.AutoSize = true;
            this.MapButton.Checked = true;
            this.MapButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MapButton.Location = new System.Drawing.Point(72, 68);
            this.MapButton.Name = "MapButton";
            this.MapButton.Size = new System.Drawing.Size(148, 24);
            this.MapButton.TabIndex = 0;
            this.MapButton.TabStop = true;
            this.MapButton.Text = "Map Coordinates";
            this.MapButton.UseVisualStyleBackColor = true;
            this.MapButton.CheckedChanged += new System.EventHandler(this.MapButton_CheckedChanged);
            // 
            // DDButton
            // 
            this.DDButton.AutoSize = true;
            this.DDButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DDButton.Location = new System.Drawing.Point(72, 182);
            this.DDButton.Name = "DDButton";
            this.DDButton.Size = new System.Drawing.Size(149, 24);
            this.DDButton.TabIndex = 3;
            this.DDButton.Text = "Decimal Degrees";
            this.DDButton.UseVisualStyleBackColor = true;
            this.DDButton.CheckedChanged += new System.EventHandler(this.DDButton_CheckedChanged);
            // 
            // UTMButton
            // 
            this.UTMButton.AutoSize = true;
            this.UTMButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UTMButton.Location = new System.Drawing.Point(72, 106);
            this.UTMButton.Name = "UTMButton";
            this.UTMButton.Size = new System.Drawing.Size(61, 24);
            this.UTMButton.TabIndex = 1;
            this.UTMButton.Text = "UTM";
            this.UTMButton.UseVisualStyleBackColor = true;
            this.UTMButton.CheckedChanged += new System.EventHandler(this.UTMButton_CheckedChanged);
            // 
            // USNGButton
            // 
            this.USNGButton.AutoSize = true;
            this.USNGButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.USNGButton.Location = new System.Drawing.Point(72, 144);
            this.USNGButton.Name = "USNGButton";
            this.USNGButton.Size = new System.Drawing.Size(74, 24);
            this.USNGButton.TabIndex = 2;
            this.USNGButton.Text = "USNG";
            this.USNGButton.UseVisualStyleBackColor = true;
            this.USNGButton.CheckedChanged += new System.EventHandler(this.USNGButton_CheckedChanged);
            // 
            // DMSButton
            // 
            this.DMSButton.AutoSize = true;
            this.DMSButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DMSButton.Location = new System.Drawing.Point(72, 220);
            this.DMSButton.Name = "DMSButton";
            this.DMSButton.Size = new System.Drawing.Size(215, 24);
            this.DMSButton.TabIndex = 4;
            this.DMSButton.Text = "Degrees Minutes Seconds";
            this.DMSButton.UseVisualStyleBackColor = true;
            this.DMSButton.CheckedChanged += new System.EventHandler(this.DMSButton_CheckedChanged);
            // 
            // DDMButton
            // 
            this.DDMButton.AutoSize = true;
            this.DDMButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DDMButton.Location = new System.Drawing.Point(72, 258);
            this.DDMButton.Name = "DDMButton";
            this.DDMButton.Size = new System.Drawing.Size(209, 24);
            this.DDMButton.TabIndex = 5;
            this.DDMButton.Text = "Degrees Decimal Minutes";
            this.DDMButton.UseVisualStyleBackColor = true;
            this.DDMButton.CheckedChanged += new System.EventHandler(this.DDMButton_CheckedChanged);
            // 
            // CoordinateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(334, 316);
            this.Controls.Add(this.DDMButton);
            this.Controls.Add(this.DMSButton);
            this.Controls.Add(this.USNGButton);
            this.Controls.Add(this.UTMButton);
            this.Controls.Add(this.DDButton);
            this.Controls.Add(this.MapButton);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CoordinateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Coordinates";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CoordinateForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton MapButton;
        private System.Windows.Forms.RadioButton DDButton;
        private System.Windows.Forms.RadioButton UTMButton;
        private System.Windows.Forms.RadioButton USNGButton;
        private System.Windows.Forms.RadioButton DMSButton;
        private System.Windows.Forms.RadioButton DDMButton;
    }
}
