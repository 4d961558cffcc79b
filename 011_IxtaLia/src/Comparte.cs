// El primer commit importa este espacio de nombres en la configuración sin usar nada de él.
namespace IxtaLia.Comparte
{
}
