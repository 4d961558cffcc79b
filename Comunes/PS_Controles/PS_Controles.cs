// Biblioteca propia del fabricante (PS_Controles): 006 solo la importa (FrmAC016) y no usa ningún
// miembro; el espacio de nombres necesita un tipo para existir en el ensamblado.
namespace PS_Controles
{
    internal static class EspacioPS_Controles
    {
    }
}
