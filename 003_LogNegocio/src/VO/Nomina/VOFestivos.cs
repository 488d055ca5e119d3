/*
 * Carries one date plus the Descripcion inherited from VOEntidadBasica, filled through either
 * constructor or the properties.
 */
using System;

namespace LogNegocio.VO.Nomina
{
    public class VOFestivos:VOEntidadBasica
    {
        private DateTime _FechaFes;

        public DateTime FechaFes
        {
            get { return _FechaFes; }
            set { _FechaFes = value; }
        }


        /// <summary>
        /// Leaves FechaFes at DateTime.MinValue until it is set.
        /// </summary>
        public VOFestivos()
        {
        }

        public VOFestivos(DateTime fechaFes, string descripcion)
        {
            FechaFes = fechaFes;
            Descripcion = descripcion;
        }
    }
}
