using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVo
{
    /// <summary>
    /// DataGridView de las formas de modificadores.
    /// Mono avisa CellValueChanged aunque se asigne un valor igual (otra instancia de la misma cadena), y las
    /// formas vuelven a asignar el valor con formato dentro del aviso; como en .NET, solo se avisa si cambia.
    /// Mono también avisa CellValueChanged al agregar un renglón con sus valores (Rows.Add); .NET no.
    /// Mono crea el BindingContext de la forma la primera vez que se leen los Items de una celda combo y entonces
    /// vuelve a enlazar todas las rejillas, llevando la celda actual al primer renglón; se crea al mostrarse.
    /// Mono deja pendiente el Leave del control anterior hasta que EndEdit enfoca la rejilla; si ese Leave vacía la
    /// rejilla (FrmModificadores recarga el paquete), EndEdit falla al final por la celda actual nula: la edición ya quedó.
    /// Mono no ajusta la altura de los renglones agregados (AutoSizeRowsMode) a la letra y no pinta el texto que no cabe; se ajusta aquí.
    /// </summary>
    public class clsDataGrid : DataGridView
    {
        private readonly Dictionary<DataGridViewCell, object> valoresAvisados = new Dictionary<DataGridViewCell, object>();

        private bool boolAgregando;

        protected override bool ProcessDialogKey(Keys keyData)
        {
            try
            {
                return base.ProcessDialogKey(keyData);
            }
            catch (System.NullReferenceException) when (this.CurrentCell == null)
            {
                return true;
            }
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            BindingContext contexto = this.BindingContext;
        }

        protected override DataGridViewRowCollection CreateRowsInstance()
        {
            return new Renglones(this);
        }

        private class Renglones : DataGridViewRowCollection
        {
            private readonly clsDataGrid grid;

            public Renglones(clsDataGrid grid) : base(grid)
            {
                this.grid = grid;
            }

            public override int Add(params object[] values)
            {
                this.grid.boolAgregando = true;
                try
                {
                    return base.Add(values);
                }
                finally
                {
                    this.grid.boolAgregando = false;
                }
            }
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                DataGridViewCell celda = this.Rows[e.RowIndex].Cells[e.ColumnIndex];
                object valor;
                if (this.boolAgregando)
                {
                    this.valoresAvisados[celda] = celda.Value;
                    this.AjustaAltura(e.RowIndex);
                    return;
                }
                if (this.valoresAvisados.TryGetValue(celda, out valor) && object.Equals(valor, celda.Value))
                {
                    return;
                }
                this.valoresAvisados[celda] = celda.Value;
            }
            base.OnCellValueChanged(e);
        }

        private void AjustaAltura(int renglon)
        {
            if (renglon >= 0 && renglon < this.Rows.Count && this.AutoSizeRowsMode != DataGridViewAutoSizeRowsMode.None)
            {
                this.AutoResizeRow(renglon);
                System.Drawing.Font letra = this.RowsDefaultCellStyle.Font ?? this.DefaultCellStyle.Font ?? this.Font;
                if (this.Rows[renglon].Height < letra.Height + 6)
                {
                    this.Rows[renglon].Height = letra.Height + 6;
                }
            }
        }

        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            this.valoresAvisados.Clear();
            base.OnRowsRemoved(e);
        }
    }
}
