namespace TELRINIA.Extensions.ImpactAreas
{
    partial class ImpactAreasControl
    {

        private System.Windows.Forms.ToolStrip ImpactAreasToolStrip;
        private System.Windows.Forms.ToolStripSplitButton AddImpactAreaButton;
        private System.Windows.Forms.ToolStripMenuItem DestroyedImpactAreaButton;
        private System.Windows.Forms.ToolStripMenuItem MajorImpactAreaButton;
        private System.Windows.Forms.ToolStripMenuItem MinorImpactAreaButton;
        private System.Windows.Forms.ToolStripMenuItem AffectedImpactAreaButton;
        private System.Windows.Forms.ToolStripMenuItem NoneImpactAreaButton;
        private System.Windows.Forms.ToolStripMenuItem InaccessibleImpactAreaButton;
        private System.Windows.Forms.ToolStripMenuItem FireImpactAreaButton;
        private System.Windows.Forms.ToolStripMenuItem FloodedImpactAreaButton;

        private System.Windows.Forms.ImageList imageList1;

        private System.Windows.Forms.Label UnlicensedLabel;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImpactAreasControl));
            this.ImpactAreasToolStrip = new System.Windows.Forms.ToolStrip();
            this.AddImpactAreaButton = new System.Windows.Forms.ToolStripSplitButton();
            this.DestroyedImpactAreaButton = new System.Windows.Forms.ToolStripMenuItem();
            this.MajorImpactAreaButton = new System.Windows.Forms.ToolStripMenuItem();
            this.MinorImpactAreaButton = new System.Windows.Forms.ToolStripMenuItem();
            this.AffectedImpactAreaButton = new System.Windows.Forms.ToolStripMenuItem();
            this.NoneImpactAreaButton = new System.Windows.Forms.ToolStripMenuItem();
            this.InaccessibleImpactAreaButton = new System.Windows.Forms.ToolStripMenuItem();
            this.FireImpactAreaButton = new System.Windows.Forms.ToolStripMenuItem();
            this.FloodedImpactAreaButton = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.UnlicensedLabel = new System.Windows.Forms.Label();
            this.ImpactAreasToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // ImpactAreasToolStrip
            // 
            this.ImpactAreasToolStrip.AutoSize = false;
            this.ImpactAreasToolStrip.BackColor = System.Drawing.Color.White;
            this.ImpactAreasToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ImpactAreasToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ImpactAreasToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddImpactAreaButton});
            this.ImpactAreasToolStrip.Location = new System.Drawing.Point(0, 0);
            this.ImpactAreasToolStrip.Name = "ImpactAreasToolStrip";
            this.ImpactAreasToolStrip.Size = new System.Drawing.Size(435, 60);
            this.ImpactAreasToolStrip.TabIndex = 31;
            this.ImpactAreasToolStrip.Text = "toolStrip2";
            // 
            // AddImpactAreaButton
            // 
            this.AddImpactAreaButton.BackColor = System.Drawing.SystemColors.Control;
            this.AddImpactAreaButton.DropDownButtonWidth = 190;
            this.AddImpactAreaButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DestroyedImpactAreaButton,
            this.MajorImpactAreaButton,
            this.MinorImpactAreaButton,
            this.AffectedImpactAreaButton,
            this.NoneImpactAreaButton,
            this.InaccessibleImpactAreaButton,
            this.FireImpactAreaButton,
            this.FloodedImpactAreaButton});
            this.AddImpactAreaButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddImpactAreaButton.Image = ((System.Drawing.Image)(resources.GetObject("AddImpactAreaButton.Image")));
            this.AddImpactAreaButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddImpactAreaButton.ImageTransparentColor = System.Drawing.Color.White;
            this.AddImpactAreaButton.Name = "AddImpactAreaButton";
            this.AddImpactAreaButton.Size = new System.Drawing.Size(291, 57);
            this.AddImpactAreaButton.Text = "Add Impact Area";
            this.AddImpactAreaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddImpactAreaButton.ToolTipText = "Add Impact Area";
            this.AddImpactAreaButton.ButtonClick += new System.EventHandler(this.ImpactAreaButton_ButtonClick);
            this.AddImpactAreaButton.BackColorChanged += new System.EventHandler(this.ImpactAreaButton_BackColorChanged);
            // 
            // DestroyedImpactAreaButton
            // 
            this.DestroyedImpactAreaButton.AutoSize = false;
            this.DestroyedImpactAreaButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DestroyedImpactAreaButton.Image = ((System.Drawing.Image)(resources.GetObject("DestroyedImpactAreaButton.Image")));
            this.DestroyedImpactAreaButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DestroyedImpactAreaButton.ImageTransparentColor = System.Drawing.Color.White;
            this.DestroyedImpactAreaButton.Name = "DestroyedImpactAreaButton";
            this.DestroyedImpactAreaButton.Size = new System.Drawing.Size(185, 40);
            this.DestroyedImpactAreaButton.Text = "Destroyed";
            this.DestroyedImpactAreaButton.CheckedChanged += new System.EventHandler(this.ImpactAreaButtonItem_ItemCheckChanged);
            this.DestroyedImpactAreaButton.Click += new System.EventHandler(this.ImpactAreaButtonItem_ItemClicked);
            // 
            // MajorImpactAreaButton
            // 
            this.MajorImpactAreaButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MajorImpactAreaButton.Image = ((System.Drawing.Image)(resources.GetObject("MajorImpactAreaButton.Image")));
            this.MajorImpactAreaButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MajorImpactAreaButton.ImageTransparentColor = System.Drawing.Color.White;
            this.MajorImpactAreaButton.Name = "MajorImpactAreaButton";
            this.MajorImpactAreaButton.Size = new System.Drawing.Size(188, 38);
            this.MajorImpactAreaButton.Text = "Major";
            this.MajorImpactAreaButton.CheckedChanged += new System.EventHandler(this.ImpactAreaButtonItem_ItemCheckChanged);
            this.MajorImpactAreaButton.Click += new System.EventHandler(this.ImpactAreaButtonItem_ItemClicked);
            // 
            // MinorImpactAreaButton
            // 
            this.MinorImpactAreaButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinorImpactAreaButton.Image = ((System.Drawing.Image)(resources.GetObject("MinorImpactAreaButton.Image")));
            this.MinorImpactAreaButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MinorImpactAreaButton.ImageTransparentColor = System.Drawing.Color.White;
            this.MinorImpactAreaButton.Name = "MinorImpactAreaButton";
            this.MinorImpactAreaButton.Size = new System.Drawing.Size(188, 38);
            this.MinorImpactAreaButton.Text = "Minor";
            this.MinorImpactAreaButton.CheckedChanged += new System.EventHandler(this.ImpactAreaButtonItem_ItemCheckChanged);
            this.MinorImpactAreaButton.Click += new System.EventHandler(this.ImpactAreaButtonItem_ItemClicked);
            // 
            // AffectedImpactAreaButton
            // 
            this.AffectedImpactAreaButton.AutoSize = false;
            this.AffectedImpactAreaButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AffectedImpactAreaButton.Image = ((System.Drawing.Image)(resources.GetObject("AffectedImpactAreaButton.Image")));
            this.AffectedImpactAreaButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AffectedImpactAreaButton.ImageTransparentColor = System.Drawing.Color.White;
            this.AffectedImpactAreaButton.Name = "AffectedImpactAreaButton";
            this.AffectedImpactAreaButton.Size = new System.Drawing.Size(185, 40);
            this.AffectedImpactAreaButton.Text = "Affected";
            this.AffectedImpactAreaButton.CheckedChanged += new System.EventHandler(this.ImpactAreaButtonItem_ItemCheckChanged);
            this.AffectedImpactAreaButton.Click += new System.EventHandler(this.ImpactAreaButtonItem_ItemClicked);
            // 
            // NoneImpactAreaButton
            // 
            this.NoneImpactAreaButton.AutoSize = false;
            this.NoneImpactAreaButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NoneImpactAreaButton.Image = ((System.Drawing.Image)(resources.GetObject("NoneImpactAreaButton.Image")));
            this.NoneImpactAreaButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.NoneImpactAreaButton.ImageTransparentColor = System.Drawing.Color.White;
            this.NoneImpactAreaButton.Name = "NoneImpactAreaButton";
            this.NoneImpactAreaButton.Size = new System.Drawing.Size(185, 40);
            this.NoneImpactAreaButton.Text = "No Damage";
            this.NoneImpactAreaButton.CheckedChanged += new System.EventHandler(this.ImpactAreaButtonItem_ItemCheckChanged);
            this.NoneImpactAreaButton.Click += new System.EventHandler(this.ImpactAreaButtonItem_ItemClicked);
            // 
            // InaccessibleImpactAreaButton
            // 
            this.InaccessibleImpactAreaButton.AutoSize = false;
            this.InaccessibleImpactAreaButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InaccessibleImpactAreaButton.Image = ((System.Drawing.Image)(resources.GetObject("InaccessibleImpactAreaButton.Image")));
            this.InaccessibleImpactAreaButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.InaccessibleImpactAreaButton.ImageTransparentColor = System.Drawing.Color.White;
            this.InaccessibleImpactAreaButton.Name = "InaccessibleImpactAreaButton";
            this.InaccessibleImpactAreaButton.Size = new System.Drawing.Size(185, 40);
            this.InaccessibleImpactAreaButton.Text = "Inaccessible";
            this.InaccessibleImpactAreaButton.CheckedChanged += new System.EventHandler(this.ImpactAreaButtonItem_ItemCheckChanged);
            this.InaccessibleImpactAreaButton.Click += new System.EventHandler(this.ImpactAreaButtonItem_ItemClicked);
            // 
            // FireImpactAreaButton
            // 
            this.FireImpactAreaButton.AutoSize = false;
            this.FireImpactAreaButton.CheckOnClick = true;
            this.FireImpactAreaButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FireImpactAreaButton.Image = ((System.Drawing.Image)(resources.GetObject("FireImpactAreaButton.Image")));
            this.FireImpactAreaButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.FireImpactAreaButton.ImageTransparentColor = System.Drawing.Color.White;
            this.FireImpactAreaButton.Name = "FireImpactAreaButton";
            this.FireImpactAreaButton.Size = new System.Drawing.Size(185, 40);
            this.FireImpactAreaButton.Text = "Fire Area";
            this.FireImpactAreaButton.Visible = false;
            this.FireImpactAreaButton.CheckedChanged += new System.EventHandler(this.ImpactAreaButtonItem_ItemCheckChanged);
            this.FireImpactAreaButton.Click += new System.EventHandler(this.ImpactAreaButtonItem_ItemClicked);
            // 
            // FloodedImpactAreaButton
            // 
            this.FloodedImpactAreaButton.AutoSize = false;
            this.FloodedImpactAreaButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FloodedImpactAreaButton.Image = ((System.Drawing.Image)(resources.GetObject("FloodedImpactAreaButton.Image")));
            this.FloodedImpactAreaButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.FloodedImpactAreaButton.ImageTransparentColor = System.Drawing.Color.White;
            this.FloodedImpactAreaButton.Name = "FloodedImpactAreaButton";
            this.FloodedImpactAreaButton.Size = new System.Drawing.Size(185, 40);
            this.FloodedImpactAreaButton.Text = "Flooded Area";
            this.FloodedImpactAreaButton.Visible = false;
            this.FloodedImpactAreaButton.CheckedChanged += new System.EventHandler(this.ImpactAreaButtonItem_ItemCheckChanged);
            this.FloodedImpactAreaButton.Click += new System.EventHandler(this.ImpactAreaButtonItem_ItemClicked);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "white area-32.png");
            // 
            // UnlicensedLabel
            // 
            this.UnlicensedLabel.AutoSize = true;
            this.UnlicensedLabel.BackColor = System.Drawing.Color.Transparent;
            this.UnlicensedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UnlicensedLabel.ForeColor = System.Drawing.Color.Red;
            this.UnlicensedLabel.Location = new System.Drawing.Point(218, 15);
            this.UnlicensedLabel.Name = "UnlicensedLabel";
            this.UnlicensedLabel.Size = new System.Drawing.Size(308, 32);
            this.UnlicensedLabel.TabIndex = 32;
            this.UnlicensedLabel.Text = "Unlicensed Extension - Contact Example Vendor @\r\n(555) 010-0100 to activate these tools." +
    "";
            this.UnlicensedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ImpactAreasControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.UnlicensedLabel);
            this.Controls.Add(this.ImpactAreasToolStrip);
            this.Name = "ImpactAreasControl";
            this.Size = new System.Drawing.Size(435, 60);
            this.ImpactAreasToolStrip.ResumeLayout(false);
            this.ImpactAreasToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
    }
}
