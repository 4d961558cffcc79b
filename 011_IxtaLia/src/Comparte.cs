// La configuración importa este espacio de nombres sin usar nada de él.
namespace IxtaLia.Comparte
{
}
