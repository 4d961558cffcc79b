namespace TordaVo
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

	public class FrmModificadores : Form
	{
        #region Fields

        private ToolTip toolTipF2 = new ToolTip();
        private ToolTip toolTipF3 = new ToolTip();
        private ToolTip toolTipF7 = new ToolTip();
        private ToolTip toolTipF9 = new ToolTip();
        private ToolTip toolTipF10 = new ToolTip();
        private ToolTip toolTipF1 = new ToolTip();
        private ToolTip toolTipEsc = new ToolTip();
        private ToolTip toolTipListas = new ToolTip();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="FrmModificadores"/>.
        /// </summary>
        public FrmModificadores()
		{
			this.InitializeComponent();

			this.ActualizarComboDeListas();
			this.cmdNuevo.Tag = string.Empty;
		}

        #endregion Constructors

        #region Methods

        protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void ActualizarComboDeListas()
		{
			DataTable dataTable = TordaVo.clsBLL.ExecuteSearchQuery("SELECT COD_LISTA AS CODIGO, NOM_LISTA AS NOMBRE FROM tblListasSeleccNombre");
			int count = this.Lista.Items.Count;

			this.arrLista = new ListItem[dataTable.Rows.Count];
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				this.Lista.Items.Add(dataTable.Rows[i][1].ToString());
				this.arrLista[i] = new ListItem(dataTable.Rows[i][0].ToString(), dataTable.Rows[i][1].ToString());
			}

			this.Lista.Name = "Lista";
			this.Lista.Width = 330;

			for (int i = 0; i < count; i++)
			{
				this.Lista.Items.RemoveAt(0);
			}
		}

		#region Event Handlers dgvIngredientes

		private void dgvIngredientes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header double-clicks report row -1 and edit nothing, nor do cells that the modifier disables.
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || this.dgvIngredientes.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
				return;
			string entradaUsuario = string.Empty;

			switch (e.ColumnIndex)
			{
			    case 3:
				    {
					    // Costo
					    entradaUsuario = EvsaNor.Teclados.LlamaTeclado(true, false, true, 10, 0, 0);
					    break;
				    }

			    case 4:
				    {
					    // Intercambiable
					    entradaUsuario = EvsaNor.Teclados.LlamaTeclado(false, false, false, 10, 0, 0);
					    break;
				    }

			    case 6:
				    {
					    // Cantidad
					    entradaUsuario = EvsaNor.Teclados.LlamaTeclado(true, false, false, 5, 0, 0);
					    break;
				    }
			}

			if (entradaUsuario.Length > 0)
			{
				this.dgvIngredientes.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = entradaUsuario;
				this.dgvIngredientes.EndEdit();
			}
		}

		private void dgvIngredientes_CellLeave(object sender, DataGridViewCellEventArgs e)
		{
			int column = this.dgvIngredientes.CurrentCell.ColumnIndex;
			if (column != 3)
			{
				return;
			}

			if (this.dgvIngredientes.CurrentCell.Value.ToString() == string.Empty)
			{
				this.boolMoveOnce = true;
				this.dgvIngredientes.CurrentCell.Value = "0.0000";
			}
		}

		private void dgvIngredientes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			int column = e.ColumnIndex;
			int row = e.RowIndex;
			try
			{
				switch (column)
				{
				    case 2:
					    if (row == -1)
					    {
						    return;
					    }

					    if (this.dtEsModificador == null && this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].Value != null && this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].Value.ToString() != "Ninguno")
					    {
						    string text = this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString();
						    this.dtEsModificador = TordaVo.clsDAL.EsModificador(text);
						    if (this.dtEsModificador.Rows.Count > 0 && this.dtEsModificador.Rows[0].ItemArray[0].ToString().Equals(text))
						    {
							    FrmMessageBox frmMessageBox = new FrmMessageBox("El componente del paquete no", "puede ser un modificador.", true);
							    frmMessageBox.ShowDialog();
							    this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].Value = "Ninguno";
							    return;
						    }
					    }
					    else
					    {
						    this.dtEsModificador = null;
						    this.HabilitaCeldasGridIngredientes(row);
						    return;
					    }

					    this.HabilitaCeldasGridIngredientes(row);
					    if (!this.boolMoveOnce && this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].EditedFormattedValue.ToString() != "Ninguno")
					    {
						    this.boolMoveOnce = true;
						    SendKeys.Send("{RIGHT}");
						    this.timerMoveOnce.Enabled = true;
					    }

					    break;

				    case 3:
					    this.dgvIngredientes.Rows[row].Cells[column].Value = string.Format("{0:0.0000}", Convert.ToDouble(this.dgvIngredientes.Rows[row].Cells[column].Value));
					    if (!this.boolMoveOnce && this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].EditedFormattedValue.ToString() == "Intercambiable")
					    {
						    this.boolMoveOnce = true;
						    SendKeys.Send("{RIGHT}");
						    this.timerMoveOnce.Enabled = true;
					    }
					    else if (!this.boolMoveOnce && this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].EditedFormattedValue.ToString() == "Seleccionable")
					    {
						    this.boolMoveOnce = true;
						    SendKeys.Send("{RIGHT}{RIGHT}");
						    this.timerMoveOnce.Enabled = true;
					    }

					    break;

				    case 4:
					    {
						    string enUpper = this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[4].Value.ToString().ToUpper();
						    if (enUpper != string.Empty)
						    {
							    if (this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString() == enUpper)
							    {
								    FrmMessageBox frmMessageBox = new FrmMessageBox("El ingrediente BASE no puede", "ser parte de la lista.", true);
								    frmMessageBox.ShowDialog();
							    }
							    else
							    {
								    DataTable ingredienteParaAgregarLista = TordaVo.clsBLL.GetIngredienteParaAgregarLista(enUpper);
								    if (ingredienteParaAgregarLista.Rows.Count == 0)
								    {
									    FrmMessageBox frmMessageBox2 = new FrmMessageBox("El código no se encuentra", "en el catálogo.", true);
									    frmMessageBox2.ShowDialog();
								    }
								    else
								    {
									    for (int i = 0; i < this.dgvSelecciones.Rows.Count; i++)
									    {
										    if (this.dgvSelecciones.Rows[i].Cells[0].Value.ToString() == enUpper)
										    {
											    FrmMessageBox frmMessageBox3 = new FrmMessageBox("El ingrediente ya existe.", "No es posible agregarlo.", true);
											    frmMessageBox3.ShowDialog();
											    return;
										    }
									    }

									    string str = this.txtCodigo.Text + ";" + this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString() + ";" + "(+)" + ";" + enUpper + ";" + TordaVo.clsBLL.ExecuteSearchQuery("SELECT DES1_ART FROM tblCatArticulos WHERE COD1_ART = '" + enUpper.Replace("'", "''") + "'").Rows[0][0].ToString() + ";" + this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[3].Value.ToString() + ";" + TordaVo.clsBLL.ExecuteSearchQuery("SELECT COD_UND FROM tblUndCosPreArt WHERE COD1_ART = '" + enUpper.Replace("'", "''") + "' AND EQV_UND = 1").Rows[0][0].ToString();
									    Button obj = this.cmdNuevo;
									    obj.Tag = obj.Tag + ((this.cmdNuevo.Tag.ToString().Length > 0) ? "|" : string.Empty) + str;
									    this.MuestraListaIntercambiables(this.txtCodigo.Text, this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString());
								    }
							    }
						    }

						    break;
					    }

				    case 5:
					    this.boolMoveOnce = true;
					    SendKeys.Send("{RIGHT}{RIGHT}");
					    this.boolMoveOnce = false;
					    break;
				}
			}
			catch (Exception ex)
			{
			}
		}

		private void dgvIngredientes_Enter(object sender, EventArgs e)
		{
			this.cmdBorrar.Tag = "BORRAR EN GRID INGREDIENTES";
		}

		private void dgvIngredientes_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			this.dtEsModificador = null;
		}

		private void dgvIngredientes_SelectionChanged(object sender, EventArgs e)
		{
			this.dgvSelecciones.Rows.Clear();
			if (this.dgvIngredientes.CurrentRow != null && this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].Value != null && this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].Value.ToString() == "Intercambiable")
			{
				this.cmdProductos.Enabled = true;
				this.MuestraListaIntercambiables(this.txtCodigo.Text, this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString());
				return;
			}

			this.cmdProductos.Enabled = false;
		}

		private void dgvIngredientes_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			e.Cancel = !this.EliminaIngredienteActualDeIngredientes();
		}

		#endregion Event Handlers dgvIngredientes

		#region Event Handlers dgvSelecciones

		private void cmdRecetas_Click(object sender, EventArgs e)
		{
			this.BuscaRecetas();
			this.ActivaToolTips();
		}

		private void dgvSelecciones_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			string message = string.Empty;
			string arg = string.Empty;

			if (e.RowIndex == -1 || e.ColumnIndex == -1)
			{
				return;
			}

			int column = this.dgvSelecciones.CurrentCell.ColumnIndex;
			switch (column)
			{
				case 2:
                    this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentCell.RowIndex].Cells[2].Value = string.Format("{0:0.0000}", Convert.ToDouble(this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentCell.RowIndex].Cells[2].Value));
                    message = this.txtCodigo.Text + ";" + this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString() + ";" + "(-)" + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[0].Value.ToString() + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[1].Value.ToString() + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[2].Value.ToString() + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[3].Value.ToString();
                    Button obj = this.cmdNuevo;
                    obj.Tag = obj.Tag + ((this.cmdNuevo.Tag.ToString().Length > 0) ? "|" : string.Empty) + message;
					message = this.txtCodigo.Text + ";" + this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString() + ";" + "(+)" + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[0].Value.ToString() + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[1].Value.ToString() + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[2].Value.ToString() + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[3].Value.ToString();
					Button obj2 = this.cmdNuevo;
					obj2.Tag = obj2.Tag + ((this.cmdNuevo.Tag.ToString().Length > 0) ? "|" : string.Empty) + message;

					return;
				case 3:
					message = this.txtCodigo.Text + ";" + this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString() + ";" + "(-)" + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[0].Value.ToString() + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[1].Value.ToString() + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[2].Value.ToString() + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[3].Value.ToString();
					Button obj3 = this.cmdNuevo;
					obj3.Tag = obj3.Tag + ((this.cmdNuevo.Tag.ToString().Length > 0) ? "|" : string.Empty) + message;

					arg = this.txtCodigo.Text + ";" + this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString() + ";" + "(+)" + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[0].Value.ToString() + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[1].Value.ToString() + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[2].Value.ToString() + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[3].Value.ToString();
					Button obj4 = this.cmdNuevo;
					obj4.Tag = obj4.Tag + ((this.cmdNuevo.Tag.ToString().Length > 0) ? "|" : string.Empty) + arg;
					break;
			}
		}

		private void dgvSelecciones_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			int column = this.dgvSelecciones.CurrentCell.ColumnIndex;
			if (column != 2)
			{
				return;
			}

                e.Control.KeyPress += new KeyPressEventHandler(CellKeyPressPREC);
		}

		private void dgvSelecciones_Enter(object sender, EventArgs e)
		{
			this.cmdBorrar.Tag = "BORRAR EN GRID SELECCIONES";
		}

		private void dgvSelecciones_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			e.Cancel = !this.EliminaIngredienteActualDeSeleccion();
		}

		#endregion Event Handlers dgvSelecciones

		#region Event Handlers this

		private void cmdAyuda_Click(object sender, EventArgs e)
		{
			this.ActivaToolTips();
		}

		private void cmdBorrar_Click(object sender, EventArgs e)
		{
			this.EliminaIngredienteActual();
			this.ActivaToolTips();
			this.txtCodigo.Focus();
		}

		private void cmdDefinirListas_Click(object sender, EventArgs e)
		{
			FrmListaIngredientes frmListaIngredientes = new FrmListaIngredientes();
			frmListaIngredientes.ShowDialog();

			this.ActualizarComboDeListas();
		}

		private void cmdGuardar_Click(object sender, EventArgs e)
		{
			this.GuardaModificadoresActuales();
			this.ActivaToolTips();
			this.txtCodigo.Focus();
		}

		private void cmdNuevo_Click(object sender, EventArgs e)
		{
			this.cmdNuevo.Tag = string.Empty;
			this.LimpiaPantalla();
			this.ActivaToolTips();
			this.txtCodigo.Focus();
		}

		private void cmdProductos_Click(object sender, EventArgs e)
		{
			this.BuscaProductos();
			this.ActivaToolTips();
		}

		private void cmdSalir_Click(object sender, EventArgs e)
		{
			this.CloseForm();
		}

		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;
			string text = comboBox.Text;
			if (text == "Intercambiable")
			{
				this.cmdProductos.Enabled = true;

				return;
			}

			this.cmdProductos.Enabled = false;
		}

		private void CellKeyPressCANT(object sender, KeyPressEventArgs e)
		{
			if ((char.IsDigit(e.KeyChar)) || (e.KeyChar == 46) || (e.KeyChar == 8))
			{
				if (e.KeyChar != 46)
				{
					e.Handled = false;
				}
				else
				{
					e.Handled = true;
				}
			}
			else
			{
				e.Handled = true;
			}
		}

		private void CellKeyPressPREC(object sender, KeyPressEventArgs e)
		{
			if (this.dgvIngredientes.CurrentCell.ColumnIndex == 4)
			{
				return;
			}

			if ((char.IsDigit(e.KeyChar)) || (e.KeyChar == 46) || (e.KeyChar == 8) || (e.KeyChar == 46))
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}

		private void CloseForm()
		{
			this.Close();
		}

		private void dgvIngredientes_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			// La caja de edición se reusa entre columnas: se quita el filtro que le puso la celda anterior.
			e.Control.KeyPress -= new KeyPressEventHandler(this.CellKeyPressPREC);
			e.Control.KeyPress -= new KeyPressEventHandler(this.CellKeyPressCANT);
			switch (this.dgvIngredientes.CurrentCell.ColumnIndex)
			{
				case 2:
					(e.Control as ComboBox).SelectedIndexChanged += new EventHandler(this.comboBox_SelectedIndexChanged);
					break;

				case 3:
					e.Control.KeyPress += new KeyPressEventHandler(this.CellKeyPressPREC);
					break;

				case 6:
					e.Control.KeyPress += new KeyPressEventHandler(this.CellKeyPressCANT);
					break;
			}
		}

		private void frmModificadores_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyValue)
			{
			    case 27:
				    this.CloseForm();
				    return;

			    case 112:
				    this.MostrarAyuda();
				    return;

			    case 113:
				    this.cmdNuevo.Tag = string.Empty;
				    this.LimpiaPantalla();
				    return;

			    case 114:
				    if (this.cmdBorrar.Enabled)
					    this.EliminaIngredienteActual();
				    return;

			    case 115:
			    case 116:
			    case 117:
			    case 119:
				    break;

			    case 118:
				    this.BuscaProductos();
				    return;

			    case 120:
				    this.BuscaRecetas();
				    return;

			    case 121:
				    this.GuardaModificadoresActuales();
				    return;

			    default:
				    break;
			}
		}

		private void FrmModificadores_Load(object sender, EventArgs e)
		{
			this.ActivaToolTips();
		}

		private void HabilitaBotonesEdicion(bool bState)
		{
			this.cmdNuevo.Enabled = bState;
			this.cmdBorrar.Enabled = bState;
			this.cmdGuardar.Enabled = bState;
		}

		private void txtCodigo_DoubleClick(object sender, EventArgs e)
		{
			this.txtCodigo.Text = EvsaNor.Teclados.LlamaTeclado(false, false, false, this.txtCodigo.MaxLength, 0, 0);
			if (this.txtCodigo.Text.Length > 0)
			{
				SendKeys.SendWait("{ENTER}");
			}
		}

		private void txtCodigo_Enter(object sender, EventArgs e)
		{
			this.cmdProductos.Enabled = false;
		}

		private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == 13)
			{
				this.MostrarPaqueteInformacion(this.txtCodigo.Text);
			}
		}

		private void txtCodigo_Leave(object sender, EventArgs e)
		{
			if (this.txtCodigo.Text != string.Empty && this.txtCodigo.Text != this.strPaqueteMostrado)
			{
				this.MostrarPaqueteInformacion(this.txtCodigo.Text);
			}
		}

		#endregion Event Handlers this

		private void dgvIngredientes_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.Handled = true;
			}
		}

		private void ActivaToolTips()
		{
			if (this.toolTipF2.ToolTipTitle == string.Empty)
			{
				this.toolTipF2.SetToolTip(this.cmdNuevo, "Limpiar");
			}

			if (this.toolTipF3.ToolTipTitle == string.Empty)
			{
				this.toolTipF3.SetToolTip(this.cmdBorrar, "Borrar");
			}

			if (this.toolTipF7.ToolTipTitle == string.Empty)
			{
				this.toolTipF7.SetToolTip(this.cmdProductos, "Buscar Artículos");
			}

			if (this.toolTipF9.ToolTipTitle == string.Empty)
			{
				this.toolTipF9.SetToolTip(this.cmdRecetas, "Buscar Paquetes");
			}

			if (this.toolTipF10.ToolTipTitle == string.Empty)
			{
				this.toolTipF10.SetToolTip(this.cmdGuardar, "Guardar");
			}

			if (this.toolTipF1.ToolTipTitle == string.Empty)
			{
				this.toolTipF1.SetToolTip(this.cmdAyuda, "Ayuda");
			}

			if (this.toolTipEsc.ToolTipTitle == string.Empty)
			{
				this.toolTipEsc.SetToolTip(this.cmdSalir, "Salir");
			}

			if (this.toolTipListas.ToolTipTitle == string.Empty)
			{
				this.toolTipListas.SetToolTip(this.cmdDefinirListas, "Buscar Listas");
			}
		}

		private void BuscaProductos()
		{
			if (!this.cmdProductos.Enabled)
			{
				return;
			}

			FrmBusqueda frmBusqueda = new FrmBusqueda("SELECT COD1_ART AS CODIGO, DES1_ART AS DESCRIPCIÓN FROM tblCatArticulos");
			frmBusqueda.strPreBusqueda = this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[4].EditedFormattedValue.ToString();
			frmBusqueda.ShowDialog();
			if (frmBusqueda.strCODIGO != null && frmBusqueda.strCODIGO != string.Empty)
			{
				this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[4].Value = frmBusqueda.strCODIGO;
				this.dgvIngredientes.CurrentCell = this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[4];
				this.MuestraListaIntercambiables(this.txtCodigo.Text, this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString());
				this.dgvIngredientes.BeginEdit(true);
			}
		}

		private void BuscaRecetas()
		{
			FrmBusqueda frmBusqueda = new FrmBusqueda("SELECT COD1_PAQ AS CODIGO, DES1_PAQ AS DESCRIPCIÓN FROM tblEncPaquetes");
			frmBusqueda.ShowDialog();
			if (frmBusqueda.strCODIGO != null && frmBusqueda.strCODIGO != string.Empty)
			{
				this.cmdNuevo.Tag = string.Empty;
				this.txtCodigo.Text = frmBusqueda.strCODIGO;
				this.MostrarPaqueteInformacion(this.txtCodigo.Text);
				this.txtCodigo.Focus();
			}
		}

		private void EditableCelldgvIngredientes(int intRow, int intCol, bool booVal)
		{
			Color backColor;
			if (booVal)
			{
				backColor = Color.White;
			}
			else
			{
				backColor = Color.Gray;
				this.dgvIngredientes.Rows[intRow].Cells[intCol].Value = string.Empty;
			}

			this.dgvIngredientes.Rows[intRow].Cells[intCol].Style.BackColor = backColor;
			this.dgvIngredientes.Rows[intRow].Cells[intCol].ReadOnly = !booVal;
		}

		private bool EliminaIngredienteActualDeIngredientes()
		{
			FrmMessageBox frmMessageBox = new FrmMessageBox("¿Está seguro que desea quitar", "el ingrediente?");
			frmMessageBox.ShowDialog();
			return frmMessageBox.bMessageResponse;
		}

		private bool EliminaIngredienteActualDeSeleccion()
		{
			bool result = false;
			FrmMessageBox frmMessageBox = new FrmMessageBox("¿Está seguro de quitar el", "ingrediente intercambiable?");
			frmMessageBox.ShowDialog();
			if (frmMessageBox.bMessageResponse)
			{
				string str = this.txtCodigo.Text + ";" + this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString() + ";" + "(-)" + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[0].Value.ToString() + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[1].Value.ToString() + ";" + this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentRow.Index].Cells[2].Value.ToString();
				Button obj = this.cmdNuevo;
				obj.Tag = obj.Tag + ((this.cmdNuevo.Tag.ToString().Length > 0) ? "|" : string.Empty) + str;
				result = true;
			}

			return result;
		}

		private void EliminaIngredienteActual()
		{
			object obj = this.cmdBorrar.Tag;
			string text;
			if (obj != null && ((text = obj as string) != null && text == "BORRAR EN GRID SELECCIONES"))
			{
				if (this.EliminaIngredienteActualDeSeleccion())
				{
					this.dgvSelecciones.Rows.RemoveAt(this.dgvSelecciones.CurrentRow.Index);
					return;
				}
			}
			else if (this.EliminaIngredienteActualDeIngredientes())
			{
				this.dgvIngredientes.Rows.RemoveAt(this.dgvIngredientes.CurrentRow.Index);
			}
		}

		private void GuardaListaIntercambiables(string strCodPaq, string strCodArt, string strCodInt, string strCosAdi, string strUnidad)
		{
			if (strCosAdi == string.Empty)
			{
				strCosAdi = "0";
			}

			clsBLL.SetIntercambiablesLista(strCodPaq, strCodArt, strCodInt, strCosAdi, strUnidad);
		}

		private void GuardaModificadoresActuales()
		{
			if (this.dgvIngredientes.Rows.Count == 0)
			{
				return;
			}

			if (this.cmdNuevo.Tag.ToString() != string.Empty)
			{
				foreach (string text in this.cmdNuevo.Tag.ToString().Split('|'))
				{
					string[] array2 = text.Split(';');
					if (array2[2] == "(-)" && !clsBLL.DelIntercambiablesLista(array2[0], array2[1], array2[3]))
					{
						FrmMessageBox frmMessageBox = new FrmMessageBox("Error, no se pudo quitar el", "ingrediente de Base deDatos.", true);
						frmMessageBox.ShowDialog();
					}

					if (array2[2] == "(+)")
					{
						this.GuardaListaIntercambiables(array2[0], array2[1], array2[3], array2[5], array2[6]);
					}
				}

				this.cmdNuevo.Tag = string.Empty;
			}

			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("COD_ART", typeof(string));
			dataTable.Columns.Add("TIPO_MOD", typeof(string));
			dataTable.Columns.Add("COSTO_ADI", typeof(string));
			dataTable.Columns.Add("LISTA", typeof(string));
			dataTable.Columns.Add("CANT_MAX", typeof(string));
			dataTable.Columns.Add("ORDEN_MOD", typeof(string));
			int i = 0;
			while (i < this.dgvIngredientes.Rows.Count)
			{
				if (this.dgvIngredientes.Rows[i].Cells[2].Value != null && this.dgvIngredientes.Rows[i].Cells[2].Value.ToString() == "Seleccionable")
				{
					if (this.dgvIngredientes.Rows[i].Cells[3].Value.ToString() == "0.0000" || this.dgvIngredientes.Rows[i].Cells[3].Value.ToString() == string.Empty)
					{
						FrmMessageBox frmMessageBox2 = new FrmMessageBox("Debe definir un costo para los", "ingredientes seleccionables.", true);
						frmMessageBox2.ShowDialog();
						return;
					}

					if (this.dgvIngredientes.Rows[i].Cells[5].Value.ToString() == string.Empty)
					{
						FrmMessageBox frmMessageBox3 = new FrmMessageBox("Debe definir una lista para los", "ingredientes seleccionables.", true);
						frmMessageBox3.ShowDialog();
						return;
					}

					if (this.dgvIngredientes.Rows[i].Cells[6].Value.ToString() == string.Empty)
					{
						FrmMessageBox frmMessageBox4 = new FrmMessageBox("Debe definir la cant. máxima de", "ingredientes seleccionables.", true);
						frmMessageBox4.ShowDialog();
						return;
					}
				}

				string value = string.Empty;
				for (var j = 0; j < this.arrLista.Length; j++)
				{
					if (this.arrLista[j].Name == this.dgvIngredientes.Rows[i].Cells[5].Value.ToString())
					{
						value = this.arrLista[j].ID;
						break;
					}
				}

				if (this.dgvIngredientes.Rows[i].Cells[2].Value == null || this.dgvIngredientes.Rows[i].Cells[2].Value.ToString() != "Intercambiable")
				{
					clsDAL.DelTblIntercambiablesListaCompleta(this.txtCodigo.Text, this.dgvIngredientes.Rows[i].Cells[0].Value.ToString());
				}
				else if (clsBLL.ExecuteSearchQuery("SELECT * FROM tblIntercambiables WHERE COD_PAQ = '" + this.txtCodigo.Text.Replace("'", "''") + "' AND COD_ART = '" + this.dgvIngredientes.Rows[i].Cells[0].Value.ToString().Replace("'", "''") + "'").Rows.Count == 0)
				{
					FrmMessageBox frmMessageBox5 = new FrmMessageBox("Debe seleccionar al menos un", "ingrediente de la lista.", true);
					frmMessageBox5.ShowDialog();
					return;
				}

				dataTable.Rows.Add(new object[]
				{
				    this.dgvIngredientes.Rows[i].Cells[0].Value.ToString(),
				    (this.dgvIngredientes.Rows[i].Cells[2].Value == null) ? "Ninguno" : this.dgvIngredientes.Rows[i].Cells[2].Value.ToString(),
				    (Convert.ToString(this.dgvIngredientes.Rows[i].Cells[2].Value) == "Intercambiable") ? "0" : this.dgvIngredientes.Rows[i].Cells[3].Value.ToString(),
				    value,
				    this.dgvIngredientes.Rows[i].Cells[6].Value.ToString(),
				    i
				});
				i++;
			}

			if (this.SetModificadores(this.txtCodigo.Text, dataTable))
			{
				this.cmdNuevo.Tag = string.Empty;
				this.LimpiaPantalla();
				this.txtCodigo.Focus();

				return;
			}

			FrmMessageBox frmMessageBox6 = new FrmMessageBox("Ha ocurrido un error al querer", "guardar los datos.", true);
			frmMessageBox6.ShowDialog();
		}

		private DataTable GetModificadores(string strCodPaq)
		{
			return TordaVo.clsBLL.GetModificadoresParaEdicion(strCodPaq);
		}

		private DataTable GetPaqueteDescripcion(string strCodPaq)
		{
			return TordaVo.clsBLL.GetPaqueteNombreYCosto(strCodPaq);
		}

		private bool SetModificadores(string strCodPaq, DataTable dtblModificadores)
		{
			return TordaVo.clsBLL.SetModificadoresParaEdicion(strCodPaq, dtblModificadores);
		}

		private void HabilitaCeldasGridIngredientes(int intRow)
		{
		    if (this.dgvIngredientes.Rows[intRow].Cells[2].Value == null || this.dgvIngredientes.Rows[intRow].Cells[2].Value.ToString() == "Ninguno")
		    {
		        this.EditableCelldgvIngredientes(intRow, 3, false);
		        this.EditableCelldgvIngredientes(intRow, 4, false);
		        this.EditableCelldgvIngredientes(intRow, 5, false);
		        this.EditableCelldgvIngredientes(intRow, 6, false);
		        this.EditableCelldgvIngredientes(intRow, 7, false);
		        return;
		    }

		    string value;

		    if ((value = this.dgvIngredientes.Rows[intRow].Cells[2].Value.ToString()) != null)
		    {
		        if (value == "Opcional")
		        {
		            this.EditableCelldgvIngredientes(intRow, 3, true);
		            this.EditableCelldgvIngredientes(intRow, 4, false);
		            this.EditableCelldgvIngredientes(intRow, 5, false);
		            this.EditableCelldgvIngredientes(intRow, 6, false);
		            this.EditableCelldgvIngredientes(intRow, 7, true);
		            return;
		        }

		        if (value == "Intercambiable")
		        {
		            this.EditableCelldgvIngredientes(intRow, 3, true);
		            this.EditableCelldgvIngredientes(intRow, 4, true);
		            this.EditableCelldgvIngredientes(intRow, 5, false);
		            this.EditableCelldgvIngredientes(intRow, 6, false);
		            this.EditableCelldgvIngredientes(intRow, 7, true);
		            return;
		        }
		    }

		    if (value == "Seleccionable")
		    {
		        this.EditableCelldgvIngredientes(intRow, 3, true);
		        this.EditableCelldgvIngredientes(intRow, 4, false);
		        this.EditableCelldgvIngredientes(intRow, 5, true);
		        this.EditableCelldgvIngredientes(intRow, 6, true);
		        this.EditableCelldgvIngredientes(intRow, 7, true);
		    }
        }

		private void LimpiaPantalla()
		{
			this.txtCodigo.Text = string.Empty;
			this.strPaqueteMostrado = null;
			this.txtDescripcion.Text = string.Empty;
			this.dgvIngredientes.Rows.Clear();
			this.dgvSelecciones.Rows.Clear();
			this.HabilitaBotonesEdicion(false);
			System.Threading.Thread.Sleep(250);
			Application.DoEvents();
			this.txtCodigo.Focus();
		}

		private void MostrarAyuda()
		{
		}

		private void MostrarPaqueteCabecera(string strCodArt)
		{
			DataTable paqueteDescripcion = this.GetPaqueteDescripcion(strCodArt);
			if (paqueteDescripcion.Rows.Count == 0)
			{
				this.txtDescripcion.Text = "Receta no encontrada";

				return;
			}

			this.txtDescripcion.Text = paqueteDescripcion.Rows[0][0].ToString();
		}

		private void MostrarPaqueteDetalle(string strCodArt)
		{
			try
			{
				DataTable modificadores = this.GetModificadores(strCodArt);

				// Clear Grid before populate
				this.dgvIngredientes.Rows.Clear();

				// Populate Grid
				for (int i = 0; i < modificadores.Rows.Count; i++)
				{
					this.dgvIngredientes.Rows.Add(modificadores.Rows[i][0].ToString(), modificadores.Rows[i][1].ToString(), modificadores.Rows[i][2].ToString(), modificadores.Rows[i][3].ToString(), string.Empty, modificadores.Rows[i][4].ToString(), modificadores.Rows[i][5].ToString(), modificadores.Rows[i][7].ToString());

					this.HabilitaCeldasGridIngredientes(i);
				}
			}
			catch (Exception ex)
			{
				// Sin la rejilla completa (o con la del paquete anterior) guardar sobrescribiría los modificadores.
				this.dgvIngredientes.Rows.Clear();
				this.HabilitaBotonesEdicion(false);
				FrmMessageBox frmMessageBox = new FrmMessageBox("Ha ocurrido un error al querer", "leer los datos.", true);
				frmMessageBox.ShowDialog();
			}
		}

		private void MostrarPaqueteInformacion(string strCodPaq)
		{
			this.strPaqueteMostrado = strCodPaq;
			this.MostrarPaqueteCabecera(strCodPaq);
			this.MostrarPaqueteDetalle(strCodPaq);
			if (this.txtDescripcion.Text == "Receta no encontrada")
			{
				int num = this.dgvIngredientes.Rows.Count;
				this.dgvIngredientes.Rows.Clear();
				this.HabilitaBotonesEdicion(false);
				if (num > 0)
				{
					FrmMessageBox frmMessageBox = new FrmMessageBox("La receta especificada no es una", "receta modificable.", true);
					frmMessageBox.ShowDialog();
				}

				return;
			}
			else if (this.dgvIngredientes.Rows.Count > 0)
			{
				this.HabilitaBotonesEdicion(true);
			}
		}

		private void MuestraListaIntercambiables(string strCodPaq, string strCodArt)
		{
			DataTable intercambiablesLista = clsBLL.GetIntercambiablesLista(strCodPaq, strCodArt);
			DataColumn[] array = new DataColumn[1];
			array[0] = intercambiablesLista.Columns[0];
			intercambiablesLista.PrimaryKey = array;
			if (this.cmdNuevo.Tag.ToString() != string.Empty)
			{
				foreach (string text in this.cmdNuevo.Tag.ToString().Split('|'))
				{
					string[] array3 = text.Split(';');
					if (intercambiablesLista.Rows.Count > 0 && array3[0] == strCodPaq && array3[1] == strCodArt && array3[2] == "(-)")
					{
						DataRow dataRow = intercambiablesLista.Rows.Find(array3[3]);
						if (dataRow != null)
						{
							intercambiablesLista.Rows.Remove(dataRow);
						}
					}

					if (array3[0] == strCodPaq && array3[1] == strCodArt && array3[2] == "(+)")
					{
						string text2 = array3[5];
						if (text2 == string.Empty)
						{
							text2 = "0.0000";
						}

						intercambiablesLista.Rows.Add(new object[]
						{
						    array3[3],
						    array3[4],
						    text2,
						    array3[6]
						});
					}
				}
			}

			this.dgvSelecciones.Rows.Clear();

			this.boolMoveOnce = true;
			for (int i = 0; i < intercambiablesLista.Rows.Count; i++)
			{
				this.dgvSelecciones.Rows.Add(intercambiablesLista.Rows[i][0].ToString(), intercambiablesLista.Rows[i][1].ToString(), decimal.Round(Convert.ToDecimal(intercambiablesLista.Rows[i][2].ToString()), 4).ToString());

				DataGridViewComboBoxCell dataGridViewComboBoxCell = (DataGridViewComboBoxCell)this.dgvSelecciones.Rows[this.dgvSelecciones.Rows.Count - 1].Cells[3];
				dataGridViewComboBoxCell.Sorted = true;
				dataGridViewComboBoxCell.Items.Add(intercambiablesLista.Rows[i][3].ToString());

				dataGridViewComboBoxCell.Value = intercambiablesLista.Rows[i][3].ToString();

				var dataTable = new DataTable();
				dataTable.Clear();
				dataTable = clsBLL.ExecuteSearchQuery("SELECT COD_UND FROM tblUndCosPreArt WHERE COD1_ART = '" + intercambiablesLista.Rows[i][0].ToString().Replace("'", "''") + "'");

				for (var j = 0; j < dataTable.Rows.Count; j++)
				{
					if (dataTable.Rows[j][0].ToString() != intercambiablesLista.Rows[i][3].ToString())
					{
						dataGridViewComboBoxCell.Items.Add(dataTable.Rows[j][0].ToString());
					}
				}
			}
			this.boolMoveOnce = false;
		}

		private void timerRemoveLaterBadDesign_Tick(object sender, EventArgs e)
		{
			if (this.boolMoveOnce)
			{
				this.boolMoveOnce = !this.boolMoveOnce;
				this.timerMoveOnce.Enabled = false;
			}
		}

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label lblCodigo;

		private System.Windows.Forms.TextBox txtCodigo;

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.TextBox txtDescripcion;

		private System.Windows.Forms.Button cmdRecetas;

		private System.Windows.Forms.Button cmdProductos;

		private System.Windows.Forms.Button cmdBorrar;

		private System.Windows.Forms.Button cmdSalir;

		private System.Windows.Forms.Button cmdAyuda;

		private System.Windows.Forms.Button cmdGuardar;

		private System.Windows.Forms.Button cmdNuevo;

		private System.Windows.Forms.Button cmdDefinirListas;

		private clsDataGrid dgvSelecciones;

		private Timer timerMoveOnce;

		public clsDataGrid dgvIngredientes;

		private DataGridViewTextBoxColumn COD_ING;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

		private DataGridViewComboBoxColumn Unidad;

		private ListItem[] arrLista;

		private Boolean boolMoveOnce;

		private string strPaqueteMostrado;

		private DataGridViewTextBoxColumn COL_CLAVE;

		private DataGridViewTextBoxColumn Ingredientes;

		private DataGridViewComboBoxColumn Modificador;

		private DataGridViewTextBoxColumn Costo;

		private DataGridViewTextBoxColumn Selecciones;

		private DataGridViewComboBoxColumn Lista;

		private DataGridViewTextBoxColumn Cantidad;

		private DataGridViewTextBoxColumn Orden;

		private DataTable dtEsModificador;
		private ToolTip toolTip1;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmModificadores));
            this.lblCodigo = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDescripcion = new System.Windows.Forms.TextBox();
            this.dgvSelecciones = new TordaVo.clsDataGrid();
            this.COD_ING = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unidad = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.timerMoveOnce = new System.Windows.Forms.Timer(this.components);
            this.dgvIngredientes = new TordaVo.clsDataGrid();
            this.COL_CLAVE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ingredientes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Modificador = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Costo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Selecciones = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Lista = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Cantidad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Orden = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cmdSalir = new System.Windows.Forms.Button();
            this.cmdAyuda = new System.Windows.Forms.Button();
            this.cmdGuardar = new System.Windows.Forms.Button();
            this.cmdRecetas = new System.Windows.Forms.Button();
            this.cmdProductos = new System.Windows.Forms.Button();
            this.cmdBorrar = new System.Windows.Forms.Button();
            this.cmdNuevo = new System.Windows.Forms.Button();
            this.cmdDefinirListas = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelecciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngredientes)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCodigo
            // 
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Font = new System.Drawing.Font("Calibri", 15.75F);
            this.lblCodigo.Location = new System.Drawing.Point(20, 21);
            this.lblCodigo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(71, 26);
            this.lblCodigo.TabIndex = 21;
            this.lblCodigo.Text = "Código";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Font = new System.Drawing.Font("Calibri", 15.75F);
            this.txtCodigo.Location = new System.Drawing.Point(130, 20);
            this.txtCodigo.Margin = new System.Windows.Forms.Padding(4);
            this.txtCodigo.MaxLength = 20;
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(162, 33);
            this.txtCodigo.TabIndex = 22;
            this.txtCodigo.DoubleClick += new System.EventHandler(this.txtCodigo_DoubleClick);
            this.txtCodigo.Enter += new System.EventHandler(this.txtCodigo_Enter);
            this.txtCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigo_KeyDown);
            this.txtCodigo.Leave += new System.EventHandler(this.txtCodigo_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 15.75F);
            this.label1.Location = new System.Drawing.Point(310, 21);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 26);
            this.label1.TabIndex = 23;
            this.label1.Text = "Descripción";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.BackColor = System.Drawing.Color.White;
            this.txtDescripcion.Enabled = false;
            this.txtDescripcion.Font = new System.Drawing.Font("Calibri", 15.75F);
            this.txtDescripcion.ForeColor = System.Drawing.Color.Black;
            this.txtDescripcion.Location = new System.Drawing.Point(443, 18);
            this.txtDescripcion.Margin = new System.Windows.Forms.Padding(4);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(483, 33);
            this.txtDescripcion.TabIndex = 24;
            // 
            // dgvSelecciones
            // 
            this.dgvSelecciones.AllowUserToAddRows = false;
            this.dgvSelecciones.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dgvSelecciones.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.dgvSelecciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSelecciones.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.COD_ING,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.Unidad});
            this.dgvSelecciones.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(160)))), ((int)(((byte)(190)))));
            this.dgvSelecciones.Location = new System.Drawing.Point(13, 393);
            this.dgvSelecciones.Margin = new System.Windows.Forms.Padding(4);
            this.dgvSelecciones.Name = "dgvSelecciones";
            this.dgvSelecciones.RowHeadersVisible = false;
            this.dgvSelecciones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSelecciones.Size = new System.Drawing.Size(584, 221);
            this.dgvSelecciones.TabIndex = 36;
            this.dgvSelecciones.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSelecciones_CellValueChanged);
            this.dgvSelecciones.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvSelecciones_EditingControlShowing);
            this.dgvSelecciones.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvSelecciones_UserDeletingRow);
            this.dgvSelecciones.Enter += new System.EventHandler(this.dgvSelecciones_Enter);
            // 
            // COD_ING
            // 
            this.COD_ING.HeaderText = "COD_ING";
            this.COD_ING.Name = "COD_ING";
            this.COD_ING.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Selecciones";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 360;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "$ Extra";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // Unidad
            // 
            this.Unidad.HeaderText = "Unidad";
            this.Unidad.Name = "Unidad";
            // 
            // timerMoveOnce
            // 
            this.timerMoveOnce.Interval = 1000;
            this.timerMoveOnce.Tick += new System.EventHandler(this.timerRemoveLaterBadDesign_Tick);
            // 
            // dgvIngredientes
            // 
            this.dgvIngredientes.AllowUserToAddRows = false;
            this.dgvIngredientes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dgvIngredientes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.dgvIngredientes.CausesValidation = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 11.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvIngredientes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvIngredientes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIngredientes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.COL_CLAVE,
            this.Ingredientes,
            this.Modificador,
            this.Costo,
            this.Selecciones,
            this.Lista,
            this.Cantidad,
            this.Orden});
            this.dgvIngredientes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dgvIngredientes.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(160)))), ((int)(((byte)(190)))));
            this.dgvIngredientes.Location = new System.Drawing.Point(13, 59);
            this.dgvIngredientes.Margin = new System.Windows.Forms.Padding(4);
            this.dgvIngredientes.MultiSelect = false;
            this.dgvIngredientes.Name = "dgvIngredientes";
            this.dgvIngredientes.RowHeadersVisible = false;
            this.dgvIngredientes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvIngredientes.Size = new System.Drawing.Size(913, 324);
            this.dgvIngredientes.TabIndex = 27;
            this.dgvIngredientes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIngredientes_CellDoubleClick);
            this.dgvIngredientes.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIngredientes_CellLeave);
            this.dgvIngredientes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIngredientes_CellValueChanged);
            this.dgvIngredientes.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvIngredientes_EditingControlShowing);
            this.dgvIngredientes.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIngredientes_RowEnter);
            this.dgvIngredientes.SelectionChanged += new System.EventHandler(this.dgvIngredientes_SelectionChanged);
            this.dgvIngredientes.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvIngredientes_UserDeletingRow);
            this.dgvIngredientes.Enter += new System.EventHandler(this.dgvIngredientes_Enter);
            this.dgvIngredientes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvIngredientes_KeyDown);
            // 
            // COL_CLAVE
            // 
            this.COL_CLAVE.Frozen = true;
            this.COL_CLAVE.HeaderText = "COL_CLAVE";
            this.COL_CLAVE.Name = "COL_CLAVE";
            this.COL_CLAVE.Visible = false;
            // 
            // Ingredientes
            // 
            this.Ingredientes.HeaderText = "Ingredientes";
            this.Ingredientes.Name = "Ingredientes";
            this.Ingredientes.ReadOnly = true;
            this.Ingredientes.Width = 250;
            // 
            // Modificador
            // 
            dataGridViewCellStyle2.NullValue = "Ninguno";
            this.Modificador.DefaultCellStyle = dataGridViewCellStyle2;
            this.Modificador.HeaderText = "Modificador";
            this.Modificador.Items.AddRange(new object[] {
            "Ninguno",
            "Opcional",
            "Intercambiable",
            "Seleccionable"});
            this.Modificador.Name = "Modificador";
            this.Modificador.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Modificador.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Modificador.Width = 150;
            // 
            // Costo
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Gray;
            this.Costo.DefaultCellStyle = dataGridViewCellStyle3;
            this.Costo.HeaderText = "$ Extra";
            this.Costo.Name = "Costo";
            this.Costo.Width = 107;
            // 
            // Selecciones
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Gray;
            this.Selecciones.DefaultCellStyle = dataGridViewCellStyle4;
            this.Selecciones.HeaderText = "Selecciones";
            this.Selecciones.Name = "Selecciones";
            this.Selecciones.Width = 120;
            // 
            // Lista
            // 
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Gray;
            this.Lista.DefaultCellStyle = dataGridViewCellStyle5;
            this.Lista.HeaderText = "Lista";
            this.Lista.Name = "Lista";
            this.Lista.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Lista.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Lista.Width = 107;
            // 
            // Cantidad
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Gray;
            this.Cantidad.DefaultCellStyle = dataGridViewCellStyle6;
            this.Cantidad.HeaderText = "Cantidad";
            this.Cantidad.Name = "Cantidad";
            this.Cantidad.Width = 90;
            // 
            // Orden
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle7.NullValue = null;
            this.Orden.DefaultCellStyle = dataGridViewCellStyle7;
            this.Orden.HeaderText = "Orden";
            this.Orden.Name = "Orden";
            this.Orden.Visible = false;
            // 
            // cmdSalir
            // 
            this.cmdSalir.Image = global::TordaVo.Properties.Resources.Salir64;
            this.cmdSalir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdSalir.Location = new System.Drawing.Point(937, 441);
            this.cmdSalir.Margin = new System.Windows.Forms.Padding(4);
            this.cmdSalir.Name = "cmdSalir";
            this.cmdSalir.Size = new System.Drawing.Size(80, 76);
            this.cmdSalir.TabIndex = 33;
            this.cmdSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cmdSalir, "ESC");
            this.cmdSalir.UseVisualStyleBackColor = true;
            this.cmdSalir.Click += new System.EventHandler(this.cmdSalir_Click);
            // 
            // cmdAyuda
            // 
            this.cmdAyuda.Image = global::TordaVo.Properties.Resources.Ayuda64;
            this.cmdAyuda.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdAyuda.Location = new System.Drawing.Point(937, 525);
            this.cmdAyuda.Margin = new System.Windows.Forms.Padding(4);
            this.cmdAyuda.Name = "cmdAyuda";
            this.cmdAyuda.Size = new System.Drawing.Size(80, 76);
            this.cmdAyuda.TabIndex = 34;
            this.cmdAyuda.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cmdAyuda, "F1");
            this.cmdAyuda.UseVisualStyleBackColor = true;
            this.cmdAyuda.Click += new System.EventHandler(this.cmdAyuda_Click);
            // 
            // cmdGuardar
            // 
            this.cmdGuardar.Enabled = false;
            this.cmdGuardar.Image = global::TordaVo.Properties.Resources.Guardar64;
            this.cmdGuardar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdGuardar.Location = new System.Drawing.Point(937, 273);
            this.cmdGuardar.Margin = new System.Windows.Forms.Padding(4);
            this.cmdGuardar.Name = "cmdGuardar";
            this.cmdGuardar.Size = new System.Drawing.Size(80, 76);
            this.cmdGuardar.TabIndex = 31;
            this.cmdGuardar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cmdGuardar, "F10");
            this.cmdGuardar.UseVisualStyleBackColor = true;
            this.cmdGuardar.Click += new System.EventHandler(this.cmdGuardar_Click);
            // 
            // cmdRecetas
            // 
            this.cmdRecetas.Image = global::TordaVo.Properties.Resources.Paquete64;
            this.cmdRecetas.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdRecetas.Location = new System.Drawing.Point(937, 105);
            this.cmdRecetas.Margin = new System.Windows.Forms.Padding(4);
            this.cmdRecetas.Name = "cmdRecetas";
            this.cmdRecetas.Size = new System.Drawing.Size(80, 76);
            this.cmdRecetas.TabIndex = 29;
            this.cmdRecetas.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cmdRecetas, "F9");
            this.cmdRecetas.UseVisualStyleBackColor = true;
            this.cmdRecetas.Click += new System.EventHandler(this.cmdRecetas_Click);
            // 
            // cmdProductos
            // 
            this.cmdProductos.Enabled = false;
            this.cmdProductos.Image = global::TordaVo.Properties.Resources.CodBarras64;
            this.cmdProductos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdProductos.Location = new System.Drawing.Point(937, 189);
            this.cmdProductos.Margin = new System.Windows.Forms.Padding(4);
            this.cmdProductos.Name = "cmdProductos";
            this.cmdProductos.Size = new System.Drawing.Size(80, 76);
            this.cmdProductos.TabIndex = 30;
            this.cmdProductos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cmdProductos, "F7");
            this.cmdProductos.UseVisualStyleBackColor = true;
            this.cmdProductos.Click += new System.EventHandler(this.cmdProductos_Click);
            // 
            // cmdBorrar
            // 
            this.cmdBorrar.Enabled = false;
            this.cmdBorrar.Image = global::TordaVo.Properties.Resources.Eliminar64;
            this.cmdBorrar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdBorrar.Location = new System.Drawing.Point(937, 357);
            this.cmdBorrar.Margin = new System.Windows.Forms.Padding(4);
            this.cmdBorrar.Name = "cmdBorrar";
            this.cmdBorrar.Size = new System.Drawing.Size(80, 76);
            this.cmdBorrar.TabIndex = 32;
            this.cmdBorrar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cmdBorrar, "F3");
            this.cmdBorrar.UseVisualStyleBackColor = true;
            this.cmdBorrar.Click += new System.EventHandler(this.cmdBorrar_Click);
            // 
            // cmdNuevo
            // 
            this.cmdNuevo.Enabled = false;
            this.cmdNuevo.Image = global::TordaVo.Properties.Resources.Nuevo64;
            this.cmdNuevo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdNuevo.Location = new System.Drawing.Point(937, 21);
            this.cmdNuevo.Margin = new System.Windows.Forms.Padding(4);
            this.cmdNuevo.Name = "cmdNuevo";
            this.cmdNuevo.Size = new System.Drawing.Size(80, 76);
            this.cmdNuevo.TabIndex = 28;
            this.cmdNuevo.Tag = "";
            this.cmdNuevo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cmdNuevo, "F2");
            this.cmdNuevo.UseVisualStyleBackColor = true;
            this.cmdNuevo.Click += new System.EventHandler(this.cmdNuevo_Click);
            // 
            // cmdDefinirListas
            // 
            this.cmdDefinirListas.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.cmdDefinirListas.Image = global::TordaVo.Properties.Resources.ReqAutomatica64;
            this.cmdDefinirListas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDefinirListas.Location = new System.Drawing.Point(652, 418);
            this.cmdDefinirListas.Margin = new System.Windows.Forms.Padding(4);
            this.cmdDefinirListas.Name = "cmdDefinirListas";
            this.cmdDefinirListas.Size = new System.Drawing.Size(210, 75);
            this.cmdDefinirListas.TabIndex = 35;
            this.cmdDefinirListas.Text = "Definir Listas";
            this.cmdDefinirListas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdDefinirListas.UseVisualStyleBackColor = true;
            this.cmdDefinirListas.Click += new System.EventHandler(this.cmdDefinirListas_Click);
            // 
            // FrmModificadores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(1028, 625);
            this.Controls.Add(this.cmdSalir);
            this.Controls.Add(this.cmdAyuda);
            this.Controls.Add(this.cmdGuardar);
            this.Controls.Add(this.dgvSelecciones);
            this.Controls.Add(this.cmdDefinirListas);
            this.Controls.Add(this.cmdRecetas);
            this.Controls.Add(this.cmdProductos);
            this.Controls.Add(this.cmdBorrar);
            this.Controls.Add(this.cmdNuevo);
            this.Controls.Add(this.dgvIngredientes);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.lblCodigo);
            this.Controls.Add(this.txtCodigo);
            this.Font = new System.Drawing.Font("Calibri", 11.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmModificadores";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MODIFICADORES";
            this.Load += new System.EventHandler(this.FrmModificadores_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmModificadores_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelecciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngredientes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

        #endregion Methods
    }
}
