namespace TordaVo
{
    /// <summary>
    /// Acceso a las operaciones de las formas de TordaVo.
    /// </summary>
    public class clsTordaVoFormas
    {
        /// <summary>
        /// Elimina del XML de modificadores el renglon cancelado.
        /// </summary>
        public bool RenglonXMLEliminar(int intNoRenglon, string strPath)
        {
            return clsBLL.RenglonXMLEliminar(intNoRenglon, strPath);
        }
    }
}
