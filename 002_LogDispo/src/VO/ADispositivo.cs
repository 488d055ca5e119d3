/*
 * Factory-method base class: Crear hands device construction to subclasses.
 */
namespace LogDispo.VO
{
    public abstract class ADispositivo
    {
        protected abstract IDispositivo FabricarDispo();

        public IDispositivo Crear()
        {
            return FabricarDispo();
        }
    }
}
