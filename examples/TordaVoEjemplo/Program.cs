/*
 * Dispatches on the first argument and does nothing for an action it does not know. In vender, one
 * dialog runs for each modifier mode the package has, and each dialog starts from the price the
 * previous one left, so the last price printed includes every mode. grabar saves the XML in
 * strPath to the comanda, prints it as a matrix and then deletes it.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TordaVo;

// Hace la parte del punto de venta que usa TordaVo:
//   TordaVoEjemplo                                   editor de modificadores (FrmModificadores)
//   TordaVoEjemplo vender <paquete> <precio> [renglón] [cantidad]
//                                                    escoge los modificadores del renglón (FrmAgregarModificadores, por modo)
//   TordaVoEjemplo grabar <mesa> <comanda> <cuenta> <folio>
//                                                    graba modificadores.xml en tblModifComanda, lo muestra y lo borra
//   TordaVoEjemplo clasificar <código>               EsIngrediente, EsReceta_*, EsCombo_*, EsPaquete_*
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        // The startup folder with a trailing separator; the dialogs and the grabar calls all get
        // this same folder.
        string strPath = Application.StartupPath + System.IO.Path.DirectorySeparatorChar;
        string accion = args.Length > 0 ? args[0] : "editar";

        if (accion == "editar")
        {
            Application.Run(new FrmModificadores());
        }
        else if (accion == "vender")
        {
            // Price and quantity are parsed in invariant culture, so 12.50 is read with a dot on
            // any locale; vender needs args[1] and args[2], or it throws.
            decimal precio = decimal.Parse(args[2], CultureInfo.InvariantCulture);
            int renglon = args.Length > 3 ? int.Parse(args[3]) : 1;
            decimal cantidad = args.Length > 4 ? decimal.Parse(args[4], CultureInfo.InvariantCulture) : 1;
            DataTable modificadores = clsBLL.GetModificadoresParaEdicion(args[1]);
            foreach (modosOperacion modo in new[] { modosOperacion.Opcional, modosOperacion.Intercambiable, modosOperacion.Seleccionable })
            {
                // Builds a filter such as TIPO_MOD = 'Opcional' from the mode's name; a mode with
                // no rows opens no dialog.
                if (modificadores.Select("TIPO_MOD = '" + modo + "'").Length == 0) continue;
                FrmAgregarModificadores frm = new FrmAgregarModificadores(args[1], modo, renglon, cantidad, strPath);
                frm.Precio = precio;
                frm.ShowDialog();
                // Closing a dialog with its close button cancels the whole line and skips the
                // modes still to come.
                if (frm.boolCerrarBoton)
                {
                    Console.WriteLine("Renglón " + renglon + " cancelado");
                    return;
                }
                // Carries the price this dialog left into the next mode.
                precio = frm.Precio;
                Console.WriteLine(modo + ": " + frm.Matriz + "  precio " + precio.ToString(CultureInfo.InvariantCulture));
            }
        }
        else if (accion == "grabar")
        {
            Console.WriteLine("GrabaModifComanda: " + clsBLL.GrabaModifComanda(args[1], args[2], args[3], "", args[4], strPath));
            string[,] matriz = clsBLL.RegresaMatrizModificadores(strPath);
            for (int i = 0; i < matriz.GetLength(0); i++)
            {
                // Prints one row of the matrix per line, with its columns joined by " | ".
                Console.WriteLine(string.Join(" | ", Enumerable.Range(0, matriz.GetLength(1)).Select(j => matriz[i, j])));
            }
            // Deleting the XML afterwards keeps a later grabar from saving these modifiers again.
            clsBLL.ArchivoXmlBorrarTodo(strPath);
        }
        else if (accion == "clasificar")
        {
            string c = args[1];
            Console.WriteLine("EsIngrediente " + clsBLL.EsIngrediente(c) + ", EsReceta_Base " + clsBLL.EsReceta_Base(c) + ", EsReceta_Fija " + clsBLL.EsReceta_Fija(c) +
                ", EsReceta_Modificable " + clsBLL.EsReceta_Modificable(c) + ", EsCombo_Fijo " + clsBLL.EsCombo_Fijo(c) + ", EsCombo_Modificable " + clsBLL.EsCombo_Modificable(c) +
                ", EsPaquete_Fijo " + clsBLL.EsPaquete_Fijo(c) + ", EsPaquete_Modificable " + clsBLL.EsPaquete_Modificable(c));
        }
    }
}
