/*
 * Concrete factory whose Crear returns a new, default VODispoZK.
 */
namespace LogDispo.VO
{
    public class CreadorProdZK : ADispositivo
    {
        protected override IDispositivo FabricarDispo()
        {
            return new VODispoZK();
        }
    }
}
