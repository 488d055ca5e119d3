using System;

namespace LogDispo.VO
{
    /// <summary>
    /// Interfaz Dispositivo Reloj generico.
    /// </summary>
    public interface IDispositivo
    {
        #region Metodos

        /// <summary>
        /// Realizar la conexión con el Dispositivo
        /// </summary>
        void Conectar();

        /// <summary>
        /// Desconectar
        /// </summary>
        void Desconectar();

        /// <summary>
        /// Descargar Marcaciones del Reloj
        /// </summary>
        /// <param name="pFecha1">Fecha Inicial</param>
        /// <param name="pFecha2">Fecha Final</param>
        void DescargarMarcaciones(DateTime pFecha1, DateTime pFecha2);

        /// <summary>
        /// Obtener Fecha/Hora del Reloj
        /// </summary>
        void GetTime();

        /// <summary>
        /// Establecer la fecha/hora del Reloj
        /// </summary>
        void SetTime();

        /// <summary>
        /// Reiniciar el Reloj
        /// </summary>
        void Reiniciar();
        #endregion
    }
}
