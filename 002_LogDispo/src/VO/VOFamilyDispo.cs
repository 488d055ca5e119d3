/*
 * Holds a family as a mutable pair of integer id and name, filled by the constructor and
 * changeable later through the public properties.
 */
namespace LogDispo.VO
{
    #region VOFamilyDispo
    /// <summary>
    /// Representa el Objeto Valor FamilyDispo
    /// </summary>
    public class VOFamilyDispo
    {
        private int _IdFamiliaDis;
        private string _cNombre;

        /// <summary>
        /// Identificador del FamilyDispo
        /// </summary>
        public int Id
        {
            get { return _IdFamiliaDis; }
            set { _IdFamiliaDis = value; }
        }

        public string Nombre
        {
            get { return _cNombre; }
            set { _cNombre = value; }
        }

        /// <summary>
        /// Stores both values unchecked, so null names and zero or negative ids are kept.
        /// </summary>
        public VOFamilyDispo(int id, string nombre)
        {
            this.Id = id;
            this.Nombre = nombre;
        }
    }
    #endregion
}
