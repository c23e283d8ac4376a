namespace TELRINIA.Core
{
    partial class PhotoMethodForm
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
            this.TakePhotoButton = new System.Windows.Forms.Button();
            this.ChoosePhotosButton = new System.Windows.Forms.Button();
            this.PhotosListBox = new System.Windows.Forms.ListBox();
            this.DoneButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TakePhotoButton
            // 
            this.TakePhotoButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TakePhotoButton.Location = new System.Drawing.Point(20, 20);
            this.TakePhotoButton.Name = "TakePhotoButton";
            this.TakePhotoButton.Size = new System.Drawing.Size(170, 60);
            this.TakePhotoButton.TabIndex = 0;
            this.TakePhotoButton.Text = "Take Photo";
            this.TakePhotoButton.UseVisualStyleBackColor = true;
            this.TakePhotoButton.Click += new System.EventHandler(this.TakePhotoButton_Click);
            // 
            // ChoosePhotosButton
            // 
            this.ChoosePhotosButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChoosePhotosButton.Location = new System.Drawing.Point(210, 20);
            this.ChoosePhotosButton.Name = "ChoosePhotosButton";
            this.ChoosePhotosButton.Size = new System.Drawing.Size(170, 60);
            this.ChoosePhotosButton.TabIndex = 1;
            this.ChoosePhotosButton.Text = "Choose Photos";
            this.ChoosePhotosButton.UseVisualStyleBackColor = true;
            this.ChoosePhotosButton.Click += new System.EventHandler(this.ChoosePhotosButton_Click);
            // 
            // PhotosListBox
            // 
            this.PhotosListBox.HorizontalScrollbar = true;
            this.PhotosListBox.Location = new System.Drawing.Point(20, 95);
            this.PhotosListBox.Name = "PhotosListBox";
            this.PhotosListBox.Size = new System.Drawing.Size(360, 108);
            this.PhotosListBox.TabIndex = 2;
            // 
            // DoneButton
            // 
            this.DoneButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DoneButton.Location = new System.Drawing.Point(280, 215);
            this.DoneButton.Name = "DoneButton";
            this.DoneButton.Size = new System.Drawing.Size(100, 40);
            this.DoneButton.TabIndex = 3;
            this.DoneButton.Text = "Done";
            this.DoneButton.UseVisualStyleBackColor = true;
            this.DoneButton.Click += new System.EventHandler(this.DoneButton_Click);
            // 
            // PhotoMethodForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(400, 270);
            this.Controls.Add(this.DoneButton);
            this.Controls.Add(this.PhotosListBox);
            this.Controls.Add(this.ChoosePhotosButton);
            this.Controls.Add(this.TakePhotoButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PhotoMethodForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Link Photos";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button TakePhotoButton;
        private System.Windows.Forms.Button ChoosePhotosButton;
        private System.Windows.Forms.ListBox PhotosListBox;
        private System.Windows.Forms.Button DoneButton;
    }
}
