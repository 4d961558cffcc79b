namespace EllaZo
{
    /// <summary>
    /// Autorización con usuario y contraseña (la ventana de PS_FormasVB) para borrar un renglón
    /// (iTipo 1) o bloquear un apartado (iTipo 2). Autorizado queda con el resultado de la última.
    /// </summary>
    public class frmAutoriza : PS_FormasVB.frmPasswordAutorizacion
    {
        public static bool Autorizado;

        public frmAutoriza(int iTipo) : base(Apartado.sCadenaConexion)
        {
            Text = iTipo == 1 ? "Autorizar borrar renglón" : "Autorizar bloquear apartado";
            Autorizado = false;
            FormClosed += delegate { Autorizado = AutorizacionExitosa; };
        }
    }
}
