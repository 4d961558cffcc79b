namespace MonComandas
{
    partial class FrmMostrarComanda
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMostrarComanda));
            this.bttnCerrarComanda = new System.Windows.Forms.Button();
            this.dgridviewComanda = new System.Windows.Forms.DataGridView();
            this.ClaveArticulo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Preparado = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Cantidad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Descripcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nota = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeroRenglon = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bttnCerrar = new System.Windows.Forms.Button();
            this.bttnSiguiente = new System.Windows.Forms.Button();
            this.bttnAnterior = new System.Windows.Forms.Button();
            this.bttnPrepararTodos = new System.Windows.Forms.Button();
            this.tmrRevisaNvosArts = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgridviewComanda)).BeginInit();
            this.SuspendLayout();
            // 
            // bttnCerrarComanda
            // 
            this.bttnCerrarComanda.Enabled = false;
            this.bttnCerrarComanda.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bttnCerrarComanda.Location = new System.Drawing.Point(106, 12);
            this.bttnCerrarComanda.Name = "bttnCerrarComanda";
            this.bttnCerrarComanda.Size = new System.Drawing.Size(78, 60);
            this.bttnCerrarComanda.TabIndex = 2;
            this.bttnCerrarComanda.Text = "Cerrar Comanda";
            this.bttnCerrarComanda.UseVisualStyleBackColor = true;
            this.bttnCerrarComanda.Click += new System.EventHandler(this.bttnCerrarComanda_Click);
            // 
            // dgridviewComanda
            // 
            this.dgridviewComanda.AllowUserToAddRows = false;
            this.dgridviewComanda.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgridviewComanda.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgridviewComanda.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgridviewComanda.CausesValidation = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgridviewComanda.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgridviewComanda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgridviewComanda.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ClaveArticulo,
            this.Preparado,
            this.Cantidad,
            this.Descripcion,
            this.Nota,
            this.NumeroRenglon});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgridviewComanda.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgridviewComanda.Location = new System.Drawing.Point(12, 78);
            this.dgridviewComanda.Name = "dgridviewComanda";
            this.dgridviewComanda.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgridviewComanda.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgridviewComanda.RowHeadersVisible = false;
            this.dgridviewComanda.RowHeadersWidth = 40;
            this.dgridviewComanda.RowTemplate.Height = 100;
            this.dgridviewComanda.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgridviewComanda.Size = new System.Drawing.Size(551, 314);
            this.dgridviewComanda.TabIndex = 0;
            this.dgridviewComanda.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgridviewComanda_CellMouseClick);
            this.dgridviewComanda.Resize += new System.EventHandler(this.dgridviewComanda_Resize);
            // 
            // ClaveArticulo
            // 
            this.ClaveArticulo.Frozen = true;
            this.ClaveArticulo.HeaderText = "ClaveArticulo";
            this.ClaveArticulo.Name = "ClaveArticulo";
            this.ClaveArticulo.ReadOnly = true;
            this.ClaveArticulo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ClaveArticulo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClaveArticulo.Visible = false;
            // 
            // Preparado
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.NullValue = false;
            this.Preparado.DefaultCellStyle = dataGridViewCellStyle5;
            this.Preparado.Frozen = true;
            this.Preparado.HeaderText = "Prep";
            this.Preparado.Name = "Preparado";
            this.Preparado.ReadOnly = true;
            this.Preparado.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Preparado.Width = 50;
            // 
            // Cantidad
            // 
            dataGridViewCellStyle6.Format = "N4";
            dataGridViewCellStyle6.NullValue = null;
            this.Cantidad.DefaultCellStyle = dataGridViewCellStyle6;
            this.Cantidad.Frozen = true;
            this.Cantidad.HeaderText = "Cantidad";
            this.Cantidad.Name = "Cantidad";
            this.Cantidad.ReadOnly = true;
            this.Cantidad.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Descripcion
            // 
            this.Descripcion.Frozen = true;
            this.Descripcion.HeaderText = "Descripción";
            this.Descripcion.Name = "Descripcion";
            this.Descripcion.ReadOnly = true;
            this.Descripcion.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Descripcion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Descripcion.Width = 200;
            // 
            // Nota
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle7.Padding = new System.Windows.Forms.Padding(2);
            this.Nota.DefaultCellStyle = dataGridViewCellStyle7;
            this.Nota.Frozen = true;
            this.Nota.HeaderText = "Nota";
            this.Nota.Name = "Nota";
            this.Nota.ReadOnly = true;
            this.Nota.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Nota.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Nota.Width = 50;
            // 
            // NumeroRenglon
            // 
            this.NumeroRenglon.HeaderText = "Consecutivo";
            this.NumeroRenglon.Name = "NumeroRenglon";
            this.NumeroRenglon.ReadOnly = true;
            this.NumeroRenglon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NumeroRenglon.Visible = false;
            // 
            // bttnCerrar
            // 
            this.bttnCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnCerrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bttnCerrar.Location = new System.Drawing.Point(485, 12);
            this.bttnCerrar.Name = "bttnCerrar";
            this.bttnCerrar.Size = new System.Drawing.Size(78, 60);
            this.bttnCerrar.TabIndex = 5;
            this.bttnCerrar.Text = "Ocultar Detalle";
            this.bttnCerrar.UseVisualStyleBackColor = true;
            this.bttnCerrar.Click += new System.EventHandler(this.bttnCerrar_Click);
            // 
            // bttnSiguiente
            // 
            this.bttnSiguiente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnSiguiente.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bttnSiguiente.Location = new System.Drawing.Point(344, 12);
            this.bttnSiguiente.Name = "bttnSiguiente";
            this.bttnSiguiente.Size = new System.Drawing.Size(99, 60);
            this.bttnSiguiente.TabIndex = 4;
            this.bttnSiguiente.Text = "Siguiente Comanda";
            this.bttnSiguiente.UseVisualStyleBackColor = true;
            this.bttnSiguiente.Click += new System.EventHandler(this.bttnSiguiente_Click);
            // 
            // bttnAnterior
            // 
            this.bttnAnterior.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnAnterior.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bttnAnterior.Location = new System.Drawing.Point(229, 12);
            this.bttnAnterior.Name = "bttnAnterior";
            this.bttnAnterior.Size = new System.Drawing.Size(99, 60);
            this.bttnAnterior.TabIndex = 3;
            this.bttnAnterior.Text = "Anterior Comanda";
            this.bttnAnterior.UseVisualStyleBackColor = true;
            this.bttnAnterior.Click += new System.EventHandler(this.bttnAnterior_Click);
            // 
            // bttnPrepararTodos
            // 
            this.bttnPrepararTodos.Enabled = false;
            this.bttnPrepararTodos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bttnPrepararTodos.Location = new System.Drawing.Point(12, 12);
            this.bttnPrepararTodos.Name = "bttnPrepararTodos";
            this.bttnPrepararTodos.Size = new System.Drawing.Size(78, 60);
            this.bttnPrepararTodos.TabIndex = 1;
            this.bttnPrepararTodos.Text = "Preparar Todos";
            this.bttnPrepararTodos.UseVisualStyleBackColor = true;
            this.bttnPrepararTodos.Click += new System.EventHandler(this.bttnPrepararTodos_Click);
            // 
            // tmrRevisaNvosArts
            // 
            this.tmrRevisaNvosArts.Enabled = true;
            this.tmrRevisaNvosArts.Interval = 5000;
            this.tmrRevisaNvosArts.Tick += new System.EventHandler(this.tmrRevisaNvosArts_Tick);
            // 
            // FrmMostrarComanda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(572, 404);
            this.Controls.Add(this.bttnPrepararTodos);
            this.Controls.Add(this.bttnAnterior);
            this.Controls.Add(this.bttnSiguiente);
            this.Controls.Add(this.bttnCerrar);
            this.Controls.Add(this.dgridviewComanda);
            this.Controls.Add(this.bttnCerrarComanda);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMostrarComanda";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DETALLE COMANDA";
            this.Activated += new System.EventHandler(this.FrmMostrarComanda_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMostrarComanda_FormClosing);
            this.Load += new System.EventHandler(this.FrmMostrarComanda_Load);
            this.ResizeEnd += new System.EventHandler(this.FrmMostrarComanda_ResizeEnd);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMostrarComanda_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgridviewComanda)).EndInit();
            this.ResumeLayout(false);

        }

        #region DllImports

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "FindWindowA")]
        public static extern long FindWindow(string lpClassName, long lpWindowName);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
        public static extern long LockWindowUpdate(System.IntPtr hwndLock);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "UpdateWindow")]
        public static extern long UpdateWindow(System.IntPtr hwnd);

        #endregion

        #endregion

        private System.Windows.Forms.Button bttnCerrarComanda;
        public System.Windows.Forms.DataGridView dgridviewComanda;
        private System.Windows.Forms.Button bttnCerrar;
        private System.Windows.Forms.Button bttnSiguiente;
        private System.Windows.Forms.Button bttnAnterior;
        private System.Windows.Forms.Button bttnPrepararTodos;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClaveArticulo;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Preparado;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cantidad;
        private System.Windows.Forms.DataGridViewTextBoxColumn Descripcion;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nota;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeroRenglon;
        private System.Windows.Forms.Timer tmrRevisaNvosArts;
    }
}
