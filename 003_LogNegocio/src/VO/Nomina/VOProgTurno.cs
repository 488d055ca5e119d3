/*
 * Links a shift code to an employee from a start date to an optional end date. Id and Descripcion
 * are inherited from VOEntidadBasica. Create, update and delete go through a DAProgTurno instance
 * and return that layer's string result. Clone builds an unsaved copy with Id 0.
 */
using System;
using LogNegocio.DA;
using LogNegocio.DA.Nomina;

namespace LogNegocio.VO.Nomina
{
    public class VOProgTurno : VOEntidadBasica
    {
        private string turnoId;
        public string TurnoId
        {
            get { return turnoId; }
            set { turnoId = value; }
        }

        private string empleadoId;
        public string EmpleadoId
        {
            get { return empleadoId; }
            set { empleadoId = value; }
        }

        private DateTime fecProg_Inicio;
        public DateTime FecProg_Inicio
        {
            get { return fecProg_Inicio; }
            set { fecProg_Inicio = value; }
        }

        private DateTime? fecProg_Fin;
        public DateTime? FecProg_Fin
        {
            get { return fecProg_Fin; }
            set { fecProg_Fin = value; }
        }

        private IDataCRUDgral IDataProgTurno = new DAProgTurno();

        public VOProgTurno()
        { }
        public VOProgTurno(Int32 pIdProgTurno, String pCodigoTurno, String pDescripTurno, String pEmpleadoID, DateTime pFecProg_Inicio, DateTime? pFecProg_Fin)
        {
            this.Id = pIdProgTurno;
            this.Descripcion = pDescripTurno;
            this.TurnoId = pCodigoTurno;
            this.EmpleadoId = pEmpleadoID;
            this.FecProg_Inicio = pFecProg_Inicio;
            this.FecProg_Fin = pFecProg_Fin;
        }

        public String Crear()
        {
            return IDataProgTurno.Crear(this);
        }
        public String Actualizar()
        {
            return IDataProgTurno.Actualizar(this);
        }
        public String Eliminar()
        {
            // The data layer receives only the Id, converted to text.
            return IDataProgTurno.Eliminar(this.Id.ToString());
        }
        public VOProgTurno Clone()
        {
            // The copy gets Id 0 and the fixed description "Wherever", so the original's Id and
            // Descripcion are not carried over.
            return new VOProgTurno(0, this.TurnoId, "Wherever", this.EmpleadoId, this.FecProg_Inicio, this.FecProg_Fin);
        }
    }
}
