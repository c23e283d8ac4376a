namespace TELRINIA.Extensions.ImpactAreas
{
    partial class CoordinateOptionForm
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
            this.copyCoordinatesButton = new System.Windows.Forms.Button();
            this.changeCoordinatesButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // copyCoordinatesButton
            // 
            this.copyCoordinatesButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.copyCoordinatesButton.Location = new System.Drawing.Point(52, 45);
            this.copyCoordinatesButton.Name = "copyCoordinatesButton";
            this.copyCoordinatesButton.Size = new System.Drawing.Size(181, 72);
            this.copyCoordinatesButton.TabIndex = 0;
            this.copyCoordinatesButton.Text = "Copy Coordinates";
            this.copyCoordinatesButton.UseVisualStyleBackColor = true;
            this.copyCoordinatesButton.Click += new System.EventHandler(this.copyCoordinatesButton_Click);
            // 
            // changeCoordinatesButton
            // 
            this.changeCoordinatesButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.changeCoordinatesButton.Location = new System.Drawing.Point(52, 150);
            this.changeCoordinatesButton.Name = "changeCoordinatesButton";
            this.changeCoordinatesButton.Size = new System.Drawing.Size(181, 72);
            this.changeCoordinatesButton.TabIndex = 1;
            this.changeCoordinatesButton.Text = "Change Coordinates";
            this.changeCoordinatesButton.UseVisualStyleBackColor = true;
            this.changeCoordinatesButton.Click += new System.EventHandler(this.changeCoordinatesButton_Click);
            // 
            // CoordinateOptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(284, 266);
            this.Controls.Add(this.changeCoordinatesButton);
            this.Controls.Add(this.copyCoordinatesButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CoordinateOptionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Coordinate Options";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button copyCoordinatesButton;
        private System.Windows.Forms.Button changeCoordinatesButton;
    }
}
