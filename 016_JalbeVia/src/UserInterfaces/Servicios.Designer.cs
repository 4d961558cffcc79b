namespace JalbeVia.UserInterfaces
{
    partial class Servicios
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.radPanBotones = new Telerik.WinControls.UI.RadPanorama();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanBotones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.radPanBotones);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel1.Location = new System.Drawing.Point(0, 0);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(713, 318);
            this.radPanel1.TabIndex = 0;
            // 
            // radPanBotones
            // 
            this.radPanBotones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanBotones.Location = new System.Drawing.Point(0, 0);
            this.radPanBotones.Name = "radPanBotones";
            this.radPanBotones.Size = new System.Drawing.Size(713, 318);
            this.radPanBotones.TabIndex = 0;
            this.radPanBotones.Click += new System.EventHandler(this.radPanBotones_Click);
            // 
            // Servicios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(713, 318);
            this.Controls.Add(this.radPanel1);
            this.Name = "Servicios";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pago de servicios";
            this.ThemeName = "ControlDefault";
            this.Load += new System.EventHandler(this.Servicios_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radPanBotones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
