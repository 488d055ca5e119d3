/*
 * Wraps one network clock device behind a CZKEM object from the zkemkeeper library, keeping its
 * settings, counters and the outcome of the last operation in fields that callers read after each
 * call. Conectar pings the IP, opens the connection and reads the firmware and
 * fingerprint-algorithm versions; the other device methods rely on that connection and pass codigo
 * as the machine number on every CZKEM call. DescargarMarcaciones reads the punch log, filters it
 * by date range and against keys already stored by DAMarcaciones, and saves new punches through
 * VOMarcacion.Crear. LeerEmpleados and the two upload methods move users and their templates
 * between the device and VOEmpleado/VOFPT lists. FamilyDispoId chooses between the integer-PIN
 * calls used for BW devices and the SSR string-PIN calls. Most methods return nothing; they reset
 * errorNum to -1 on entry and fill errorNum, mensaje and sometimes tipoMsg when a step fails.
 */
using LogNegocio.DA.Nomina;
using LogNegocio.VO.Nomina;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using zkemkeeper;

namespace LogDispo.VO
{
    /// <summary>
    /// Value Object de Dispositivo ZK
    /// </summary>
    public class VODispoZK : IDispositivo
    {
        #region Enumeradores
        /// <summary>
        /// Tipo de Familia
        /// </summary>
        public enum eFamilia
        {
            /// <summary>
            /// Code compares familyDispoId with these members through GetHashCode, which for an
            /// int-backed enum returns the member's numeric value, so FamilyDispoId must hold 1, 2
            /// or 3 to select a family branch.
            /// </summary>
            TFT = 1
            , BW = 2
            , FACE = 3
        }
        #endregion

        #region Atributos

        /// <summary>
        /// Machine number passed as the first argument of every CZKEM call on this device.
        /// </summary>
        private int codigo;
        private string descripcion;
        private int tipoConexion;
        private string tipoConexionSTR;
        private string iP;
        private int puerto;
        private int familyDispoId;
        private string familyDispoStr;
        /// <summary>
        /// Tracks whether objLibZk holds an open connection; Conectar, Desconectar and the upload
        /// methods read and update it.
        /// </summary>
        private bool conectado;
        private string timeDispo;
        /// <summary>
        /// Filled only by ConteodeMarcaciones from the device status query.
        /// </summary>
        private int cantMarEnDISPO;
        /// <summary>
        /// Counts punches inside the requested date range; Marcacion_a_Importar_Valida increments
        /// it.
        /// </summary>
        private int cantMarLeidas;
        /// <summary>
        /// Counts punches whose Crear call answered "OK" in DescargarMarcaciones.
        /// </summary>
        private int cantMarGrabadas;
        /// <summary>
        /// Counts in-range punches skipped because their key was already in the database.
        /// </summary>
        private int cantMarYaExistBD;
        private int cantEmpleados;
        private int cantAdmons;
        private string mensajeCnx;
        /// <summary>
        /// Written by Cargar_Empleados_enDispo and reset to 0 by Cargar_Empleado; not read anywhere
        /// in this class.
        /// </summary>
        public int cantEMPactualizados = 0;
        /// <summary>
        /// Set true by Cargar_Empleado only when the user record itself was written; template
        /// results are tracked separately.
        /// </summary>
        public bool swEMPactualizadoOK = false;
        /// <summary>
        /// Template upload counters for Cargar_Empleado, reset on each call and used to build its
        /// final message.
        /// </summary>
        public int cantHuellasActOK = 0;
        public int cantHuellasActError = 0;

        /// <summary>
        /// One SDK object per instance, shared by every method, so the connection opened in
        /// Conectar is the one all later calls use.
        /// </summary>
        CZKEM objLibZk = new CZKEM();
        /// <summary>
        /// Receives SDK error codes in methods that have no local of the same name; several methods
        /// declare a local idwErrorCode that hides this field.
        /// </summary>
        int idwErrorCode = 0;
        /// <summary>
        /// Each operation sets this to -1 on entry and overwrites it with the device error code, or
        /// 0 for a validation message, when something fails.
        /// </summary>
        private int errorNum;
        /// <summary>
        /// Set to "OK", "Advertencia" or "Error" only by Cargar_Empleado and LimpiarEmpleados.
        /// </summary>
        private string tipoMsg;
        private string mensaje;

        public bool Seleccionado { get; set; }
        /// <summary>
        /// Both version properties are filled by Conectar after a successful connection and are
        /// left unchanged when the device does not return them.
        /// </summary>
        public string VersionFirmware { get; set; }
        public string VersionFPalgo { get; set; }
        #endregion

        #region Propiedades
        public int Codigo
        {
            get
            {
                return codigo;
            }

            set
            {
                codigo = value;
            }
        }

        public string Descripcion
        {
            get
            {
                return descripcion;
            }

            set
            {
                descripcion = value;
            }
        }

        public int TipoConexion
        {
            get
            {
                return tipoConexion;
            }

            set
            {
                tipoConexion = value;
            }
        }

        public string TipoConexionSTR
        {
            get
            {
                return tipoConexionSTR;
            }

            set
            {
                tipoConexionSTR = value;
            }
        }

        public string IP
        {
            get
            {
                return iP;
            }

            set
            {
                iP = value;
            }
        }

        public int Puerto
        {
            get
            {
                return puerto;
            }

            set
            {
                puerto = value;
            }
        }

        public int FamilyDispoId
        {
            get
            {
                return familyDispoId;
            }

            set
            {
                familyDispoId = value;
            }
        }

        public string FamilyDispoStr
        {
            get
            {
                return familyDispoStr;
            }

            set
            {
                familyDispoStr = value;
            }
        }

        /// <summary>
        /// Cargar_Empleado checks this before doing anything and reports a connection error when it
        /// is false.
        /// </summary>
        public bool Conectado
        {
            get
            {
                return conectado;
            }

            set
            {
                conectado = value;
            }
        }

        /// <summary>
        /// Filled by GetTime with the device clock as text, or with a read-error text when the
        /// values do not parse.
        /// </summary>
        public string TimeDispo
        {
            get
            {
                return timeDispo;
            }

            set
            {
                timeDispo = value;
            }
        }

        public int CantMarEnDISPO
        {
            get
            {
                return cantMarEnDISPO;
            }

            set
            {
                cantMarEnDISPO = value;
            }
        }

        public int CantMarLeidas
        {
            get
            {
                return cantMarLeidas;
            }

            set
            {
                cantMarLeidas = value;
            }
        }

        public int CantMarGrabadas
        {
            get
            {
                return cantMarGrabadas;
            }

            set
            {
                cantMarGrabadas = value;
            }
        }

        public int CantMarYaExistBD
        {
            get
            {
                return cantMarYaExistBD;
            }

            set
            {
                cantMarYaExistBD = value;
            }
        }

        public int ErrorNum
        {
            get
            {
                return errorNum;
            }

            set
            {
                errorNum = value;
            }
        }

        public string TipoMsg
        {
            get
            {
                return tipoMsg;
            }

            set
            {
                tipoMsg = value;
            }
        }

        public string Mensaje
        {
            get
            {
                return mensaje;
            }

            set
            {
                mensaje = value;
            }
        }

        /// <summary>
        /// Set by Trae_Cnt_Empleados to the number of users whose privilege is not 3.
        /// </summary>
        public int CantEmpleados
        {
            get
            {
                return cantEmpleados;
            }

            set
            {
                cantEmpleados = value;
            }
        }

        /// <summary>
        /// Set by Trae_Cnt_Empleados to the number of users whose privilege equals 3.
        /// </summary>
        public int CantAdmons
        {
            get
            {
                return cantAdmons;
            }

            set
            {
                cantAdmons = value;
            }
        }

        public string MensajeCnx
        {
            get
            {
                return mensajeCnx;
            }

            set
            {
                mensajeCnx = value;
            }
        }

        /// <summary>
        /// Contiene las Marcaciones descargadas del Dispositivo ZK
        /// </summary>
        public List<VOMarcacion> ListaMarDescargadas = new List<VOMarcacion>();

        /// <summary>
        /// Rebuilt from scratch on each LeerEmpleados call with the users and templates read from
        /// the device.
        /// </summary>
        public List<VOEmpleado> ListaEMP = new List<VOEmpleado>();

        #endregion

        #region Constructores
        /// <summary>
        /// Constructor simple
        /// </summary>
        public VODispoZK()
        { }
        #endregion

        #region Metodos Publicos
        /// <summary>
        /// Realizar la conexión
        /// </summary>
        public void Conectar()
        {
            try
            {
                // errorNum starts at -1 and mensaje empty; on success neither changes, which later
                // lets Cargar_Empleados_enDispo use an empty mensaje as its success test.
                errorNum = -1;
                mensaje = string.Empty;
                string firmwareVer = "";
                string pBuffer = "";


                // IP must not be null, because it is trimmed before the check; a blank IP or a
                // port of zero or less ends the call with errorNum 0 and no connection attempt.
                if (String.IsNullOrEmpty(IP.Trim()) || Puerto <= 0)
                {
                    errorNum = 0;
                    mensaje = "Msg: La IP o puerto no tienen un valor válido";
                    return;
                }

                // A ping with a 7-second timeout runs first, so an unreachable address fails fast
                // with errorNum 0 instead of waiting on the SDK connect.
                if (!comprobarIP(IP.Trim(), 7))
                {
                    errorNum = 0;
                    mensaje = "Msg: La IP de Dispositivo es inaccesible";
                    return;
                }

                if (Conectado) //La idea es matar la conexion activa para evitar problema al desconectarse
                {
                    objLibZk.Disconnect();
                    Conectado = false;
                }

                // Connect_Net uses the trimmed IP and the port; its result becomes the Conectado
                // flag directly.
                Conectado = objLibZk.Connect_Net(IP.Trim(), Puerto);

                if (Conectado)
                {
                    // A firmware read failure only records the SDK code in idwErrorCode; errorNum
                    // and mensaje stay untouched, so the connection still counts as successful.
                    if (objLibZk.GetFirmwareVersion(codigo, ref firmwareVer))
                    {
                        VersionFirmware = firmwareVer;
                    }
                    else
                    {
                        objLibZk.GetLastError(ref idwErrorCode);
                    }

                    // Reads the same "~ZKFPVersion" option that Set_VersionAlgoritmo writes.
                    if (objLibZk.GetSysOption(codigo, "~ZKFPVersion", out pBuffer))
                    {
                        VersionFPalgo = pBuffer;
                    }
                    //Habilitar Evento Verificar
                    objLibZk.RegEvent(codigo, 65535);
                }
                else
                {
                    // Only a failed connect sets errorNum to the SDK error code and an "Error:"
                    // message.
                    objLibZk.GetLastError(ref idwErrorCode);
                    errorNum = idwErrorCode;
                    mensaje = "Error: No se puede encontrar el Dispositivo, ErrorCode= " + idwErrorCode.ToString();

                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Desconectar
        /// </summary>
        public void Desconectar()
        {
            // Only clears the message; errorNum keeps whatever the previous operation left.
            mensaje = string.Empty;
            if (Conectado)
            {
                objLibZk.Disconnect();
                Conectado = false;
            }
        }

        /// <summary>
        /// Descargar Marcaciones
        /// </summary>
        public void DescargarMarcaciones(DateTime pFecInicial, DateTime pFecFinal)
        {
            errorNum = -1;
            // The download list always starts empty, so after a failed read it holds no punches.
            ListaMarDescargadas.Clear();
            HybridDictionary ArrMarcacionesEnBDlocal;
            VOMarcacion vomar;
            string fecha;
            DateTime FMarcacion;
            string pEmplId = "";
            int pEmplIdInt = 0;
            int movimiento = 0;
            int AEnviar = 0;
            int dwYear = 0;
            int dwMonth = 0;
            int dwDay = 0;
            int dwHour = 0;
            int dwMinute = 0;
            int dwSecond = 0;
            int dwWorkCode = 0;
            // This local hides the idwErrorCode field, so the error read below never reaches the
            // shared field.
            int idwErrorCode = 0;

            // The device stays disabled while its log is read so no new punch is added mid-read.
            // The finally block enables it again on every path, an exception included.
            objLibZk.EnableDevice(codigo, false);
            try
            {
                // The three counters restart on each call and describe only this download.
                cantMarLeidas = 0;
                cantMarGrabadas = 0;
                cantMarYaExistBD = 0;

                // ReadGeneralLogData loads the whole log into SDK memory; the Get calls below then
                // return one record per call until they return false.
                if (objLibZk.ReadGeneralLogData(codigo))
                {
                    // Keys of punches already stored for the same range; used to skip duplicates
                    // instead of saving them again.
                    ArrMarcacionesEnBDlocal = DAMarcaciones.Get_Marcaciones_ToValidarImport(pFecInicial, pFecFinal);
                    // BW devices use the integer-PIN log call; all other families take the SSR
                    // call with a string PIN.
                    if (familyDispoId == VODispoZK.eFamilia.BW.GetHashCode())
                    {
                        while (objLibZk.GetGeneralLogData(codigo, ref dwWorkCode, ref pEmplIdInt, ref dwSecond, ref AEnviar, ref movimiento, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute))
                        {
                            vomar = new VOMarcacion();
                            vomar.EmpleadoId = pEmplIdInt.ToString();
                            vomar.Descripcion = dwWorkCode.ToString();
                            vomar.EstadoId = (int)VOMarcacion.eEstado.Leida;
                            vomar.EstadoStr = Enum.GetName(typeof(VOMarcacion.eEstado), (int)VOMarcacion.eEstado.Leida);
                            // Builds year-month-day hour:minute:second without zero padding,
                            // parsed with the current culture.
                            fecha = dwYear.ToString() + "-" + dwMonth.ToString() + "-" + dwDay.ToString() + " " + dwHour.ToString() + ":" + dwMinute.ToString() + ":" + dwSecond.ToString();
                            // An impossible date, such as month 2 day 30, falls back to 1900-01-01
                            // and the ErrorLectura state; such a punch is kept only if the
                            // requested range reaches back to that date.
                            if (!DateTime.TryParse(fecha, out FMarcacion))
                            {
                                FMarcacion = Convert.ToDateTime("1900-01-01");
                                vomar.EstadoId = (int)VOMarcacion.eEstado.ErrorLectura;
                            }
                            vomar.Fec_Marcacion = FMarcacion;
                            // Raw status 4 is stored as type 3 and 5 as type 2, so a raw 4 ends as
                            // TipoId 3 with its eTipo name; other values pass through unchanged.
                            if (movimiento == 4) movimiento = 3;
                            if (movimiento == 5) movimiento = 2;
                            vomar.TipoId = movimiento;
                            vomar.TipoStr = Enum.GetName(typeof(VOMarcacion.eTipo), movimiento);
                            if (Marcacion_a_Importar_Valida(FMarcacion, vomar.EmpleadoId, ArrMarcacionesEnBDlocal, pFecInicial, pFecFinal))
                                ListaMarDescargadas.Add(vomar);
                        }
                    }
                    else
                    {
                        // Same field mapping as the BW loop, but the PIN arrives as a string and
                        // is kept as it is.
                        while (objLibZk.SSR_GetGeneralLogData(codigo, out pEmplId, out AEnviar, out movimiento, out dwYear, out dwMonth, out dwDay, out dwHour, out dwMinute, out dwSecond, ref dwWorkCode))
                        {
                            vomar = new VOMarcacion();
                            vomar.EmpleadoId = pEmplId;
                            vomar.Descripcion = dwWorkCode.ToString();
                            vomar.EstadoId = (int)VOMarcacion.eEstado.Leida;
                            vomar.EstadoStr = Enum.GetName(typeof(VOMarcacion.eEstado), (int)VOMarcacion.eEstado.Leida);
                            fecha = dwYear.ToString() + "-" + dwMonth.ToString() + "-" + dwDay.ToString() + " " + dwHour.ToString() + ":" + dwMinute.ToString() + ":" + dwSecond.ToString();
                            if (!DateTime.TryParse(fecha, out FMarcacion))
                            {
                                FMarcacion = Convert.ToDateTime("1900-01-01");
                                vomar.EstadoId = (int)VOMarcacion.eEstado.ErrorLectura;
                            }
                            vomar.Fec_Marcacion = FMarcacion;
                            if (movimiento == 4) movimiento = 3;
                            if (movimiento == 5) movimiento = 2;
                            vomar.TipoId = movimiento;
                            vomar.TipoStr = Enum.GetName(typeof(VOMarcacion.eTipo), movimiento);
                            if (Marcacion_a_Importar_Valida(FMarcacion, vomar.EmpleadoId, ArrMarcacionesEnBDlocal, pFecInicial, pFecFinal))
                                ListaMarDescargadas.Add(vomar);
                        }
                    }

                    // Saving happens after the read loop finishes, so every new punch gets this
                    // device's code and description before Crear runs.
                    foreach (VOMarcacion item in ListaMarDescargadas)
                    {
                        item.IdDispositivo = Codigo;
                        item.NombreDispositivo = Descripcion;
                        // Only a Crear result of exactly "OK" counts; any other result is skipped
                        // without setting errorNum or mensaje.
                        if (item.Crear() == "OK") CantMarGrabadas++;
                    }




                }
                else
                {
                    // A failed read with error code 0 is treated as an empty log and reported with
                    // errorNum 0; any other code is a read failure.
                    objLibZk.GetLastError(ref idwErrorCode);
                    if (idwErrorCode != 0)
                    {
                        errorNum = idwErrorCode;
                        mensaje = "Error: Falló la lectura de Datos desde el Dispositivo.";
                    }
                    else
                    {
                        errorNum = 0;
                        mensaje = "Msg: No se encontraron Datos en el Dispositivo.";
                    }
                }
            }
            finally
            {
                objLibZk.EnableDevice(codigo, true);
            }
        }


        /// <summary>
        /// Returns true only for a punch that lies in the range and is not yet in the database, and
        /// keeps the read and duplicate counters up to date.
        /// </summary>
        private bool Marcacion_a_Importar_Valida(DateTime pFecMar, string pEmpleadoId, HybridDictionary pArrMarcacionesEnBDlocal, DateTime pFecInicial, DateTime pFecFinal)
        {
            string marValida;
            // Both bounds are inclusive and compare full date-times, so if pFecFinal is midnight,
            // a punch later that same day is outside the range.
            if (pFecMar < pFecInicial || pFecMar > pFecFinal)
            {
                return false;
            }

            // Only punches that pass the range check count as read.
            cantMarLeidas++;

            // Key is PIN-year-month-day-hour:minute with no padding and no seconds, so month 3 is
            // written "3" and two punches of one employee in the same minute share one key.
            marValida = pEmpleadoId + "-" + pFecMar.Year.ToString() + "-" + pFecMar.Month.ToString() + "-" + pFecMar.Day.ToString() + "-" + pFecMar.Hour.ToString() + ":" + pFecMar.Minute.ToString();

            // The key format must match the keys returned by DAMarcaciones for the duplicate check
            // to find anything.
            if (pArrMarcacionesEnBDlocal.Contains(marValida))
            {
                cantMarYaExistBD++;
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Borrar su memoria de Marcaciones
        /// </summary>
        public void LimpiarMarcaciones()
        {
            errorNum = -1;
            objLibZk.EnableDevice(codigo, false);//disable the device
            // ClearGLog erases the whole punch log on the device, not just a date range.
            if (objLibZk.ClearGLog(codigo))
            {
                objLibZk.RefreshData(codigo);//the data in the device should be refreshed
                mensaje = "Msg: Registros de Marcaciones Borrados en Dispositivo.";
            }
            else
            {
                objLibZk.GetLastError(ref idwErrorCode);
                errorNum = idwErrorCode;
                mensaje = "Error: Falló operación de Borrado en Dispositivo: " + idwErrorCode.ToString();
            }
            objLibZk.EnableDevice(codigo, true);//enable the device
        }

        /// <summary>
        /// Total de Marcaciones en su Memoria
        /// </summary>
        public void ConteodeMarcaciones()
        {
            // cantMarEnDISPO is reset first, so after a failed query it reads 0.
            errorNum = -1;
            int COutSuperLogData = 0;
            cantMarEnDISPO = 0;

            objLibZk.EnableDevice(codigo, false);
            if (objLibZk.GetDeviceStatus(codigo, 6, ref COutSuperLogData)) //6 = cantidad de registros de asistencia
            {
                cantMarEnDISPO = COutSuperLogData;
            }
            else
            {
                // On failure only mensaje is set; errorNum stays at -1.
                objLibZk.GetLastError(ref idwErrorCode);
                mensaje = "Error: Falló operación de Borrado en Dispositivo: " + idwErrorCode.ToString();
            }
            objLibZk.EnableDevice(codigo, true);
        }


        /// <summary>
        /// Realiza el proceso para leer Usuarios del dispositivo ZK
        /// </summary>
        public void LeerEmpleados()
        {
            errorNum = -1;
            // This also empties the punch download list, so punches from an earlier download are
            // gone after reading users.
            ListaMarDescargadas.Clear();

            VOEmpleado voemp;
            List<VOFPT> ListaFPT;

            int iPIN = 0;
            string sPIN = "";
            string sName = "";
            string sPassword = "";
            int privilege = 0;
            bool isEnabled = false;
            int iFinger;
            int numFingers = 10;
            string TmpData = "";
            int TmpFlag = 0;
            int TmpLength = 0;

            // ListaEMP is rebuilt on every call; users from an earlier read are not kept.
            ListaEMP.Clear();

            objLibZk.EnableDevice(codigo, false);

            objLibZk.ReadAllUserID(codigo);    //read all the user information to the memory
            objLibZk.ReadAllTemplate(codigo);  //read all the users' fingertemplates to the memory

            // TFT and FACE use the string-PIN SSR calls and BW uses the integer-PIN call; any
            // other family id reads no users, leaving ListaEMP empty.
            if (familyDispoId == VODispoZK.eFamilia.TFT.GetHashCode())
            {
                while (objLibZk.SSR_GetAllUserInfo(codigo, out sPIN, out sName, out sPassword, out privilege, out isEnabled))
                {
                    voemp = new VOEmpleado();
                    voemp.Codigo = sPIN;
                    voemp.Descripcion = sName;
                    voemp.Privilegio = privilege;


                    ListaFPT = new List<VOFPT>();
                    // Tries indexes 0 to 9 and keeps only those for which the device returns a
                    // template, so a user with two enrolled fingers gets two VOFPT entries.
                    for (iFinger = 0; iFinger < numFingers; iFinger++)
                    {
                        if (objLibZk.GetUserTmpExStr(codigo, sPIN, iFinger, out TmpFlag, out TmpData, out TmpLength))
                        {
                            ListaFPT.Add(new VOFPT(iFinger, sPIN, TmpData, TmpLength, TmpFlag));
                        }
                    }
                    voemp.ArrFPT = ListaFPT;
                    ListaEMP.Add(voemp);
                }
            }
            else
            {
                if (familyDispoId == VODispoZK.eFamilia.BW.GetHashCode())
                {
                    while (objLibZk.GetAllUserInfo(codigo, ref iPIN, ref sName, ref sPassword, ref privilege, ref isEnabled))
                    {
                        voemp = new VOEmpleado();
                        voemp.Codigo = iPIN.ToString();
                        voemp.Descripcion = sName;
                        voemp.Privilegio = privilege;


                        ListaFPT = new List<VOFPT>();
                        for (iFinger = 0; iFinger < numFingers; iFinger++)
                        {
                            // The template call takes a string PIN, so the integer PIN converted
                            // above is used.
                            if (objLibZk.GetUserTmpExStr(codigo, voemp.Codigo, iFinger, out TmpFlag, out TmpData, out TmpLength))
                            {
                                ListaFPT.Add(new VOFPT(iFinger, voemp.Codigo, TmpData, TmpLength, TmpFlag));
                            }
                        }
                        voemp.ArrFPT = ListaFPT;
                        ListaEMP.Add(voemp);
                    }
                }
                else
                {
                    // Face users get only their face template; finger templates are not read for
                    // this family.
                    if (familyDispoId == VODispoZK.eFamilia.FACE.GetHashCode())
                    {
                        while (objLibZk.SSR_GetAllUserInfo(codigo, out sPIN, out sName, out sPassword, out privilege, out isEnabled))
                        {
                            voemp = new VOEmpleado();
                            voemp.Codigo = sPIN;
                            voemp.Descripcion = sName;
                            voemp.Privilegio = privilege;


                            ListaFPT = new List<VOFPT>();

                            // FACE devices store a single face template, always requested with
                            // index 50.
                            if (objLibZk.GetUserFaceStr(codigo, sPIN, 50, ref TmpData, ref TmpLength))
                            {
                                ListaFPT.Add(new VOFPT(50, sPIN, TmpData, TmpLength, 0));
                            }

                            voemp.ArrFPT = ListaFPT;
                            ListaEMP.Add(voemp);
                        }
                    }

                }

            }


            // The device is enabled again here only on the normal path.
            objLibZk.EnableDevice(codigo, true);//enable the device

        }

        /// <summary>
        /// Trae la fecha del reloj
        /// </summary>
        public void GetTime()
        {
            errorNum = -1;
            string fecha;
            DateTime FTime;
            int idwYear = 0;
            int idwMonth = 0;
            int idwDay = 0;
            int idwHour = 0;
            int idwMinute = 0;
            int idwSecond = 0;
            int idwErrorCode = 0;

            // GetTime does not disable the device and does not update timeDispo when the read
            // itself fails.
            if (objLibZk.GetDeviceTime(codigo, ref idwYear, ref idwMonth, ref idwDay, ref idwHour, ref idwMinute, ref idwSecond))
            {
                fecha = idwYear.ToString() + "-" + idwMonth.ToString() + "-" + idwDay.ToString() + " " + idwHour.ToString() + ":" + idwMinute.ToString() + ":" + idwSecond.ToString();
                // Same unpadded format and current-culture parse as the punch dates; an invalid
                // value stores an error text instead of a date.
                if (!DateTime.TryParse(fecha, out FTime))
                {
                    timeDispo = "Error de Lectura.";
                }
                else
                {
                    timeDispo = FTime.ToString();
                }

            }
            else
            {
                objLibZk.GetLastError(ref idwErrorCode);
                errorNum = idwErrorCode;
                mensaje = "Error: Falló operación: " + idwErrorCode.ToString();
            }
        }

        /// <summary>
        /// Actualiza la fecha con la Fecha del Sistema
        /// </summary>
        public void SetTime()
        {
            errorNum = -1;
            int idwErrorCode = 0;

            // SetDeviceTime takes only the machine number, so the time written comes from the SDK,
            // not from a value passed in here.
            if (objLibZk.SetDeviceTime(codigo))
            {
                objLibZk.RefreshData(codigo);//the data in the device should be refreshed
            }
            else
            {
                objLibZk.GetLastError(ref idwErrorCode);
                errorNum = idwErrorCode;
                mensaje = "Error: Falló operación: " + idwErrorCode.ToString();
            }
        }

        /// <summary>
        /// Reinicia
        /// </summary>
        public void Reiniciar()
        {
            errorNum = -1;
            int idwErrorCode = 0;

            // The success branch is empty; errorNum stays -1 and mensaje keeps its previous text.
            if (objLibZk.RestartDevice(codigo))
            {

            }
            else
            {
                objLibZk.GetLastError(ref idwErrorCode);
                errorNum = idwErrorCode;
                mensaje = "Error: Falló operación: " + idwErrorCode.ToString();
            }
        }

        /// <summary>
        /// Cambiar Algoritmo
        /// </summary>
        /// <param name="pVersionAlgo"></param>
        public void Set_VersionAlgoritmo(string pVersionAlgo)
        {
            errorNum = -1;
            int idwErrorCode = 0;

            // Writes the option Conectar reads into VersionFPalgo; VersionFPalgo is not refreshed
            // here, so it shows the old value until the next Conectar.
            if (objLibZk.SetSysOption(codigo, "~ZKFPVersion", pVersionAlgo))
            {
            }
            else
            {
                objLibZk.GetLastError(ref idwErrorCode);
                errorNum = idwErrorCode;
                mensaje = "Error: Falló operación: " + idwErrorCode.ToString();
            }
        }

        /// <summary>
        /// Hacer PING de la IP de un Dispositivo
        /// </summary>
        /// <param name="pIp"></param>
        /// <param name="pTimeoutSegs"></param>
        /// <returns></returns>
        private bool comprobarIP(string pIp, int pTimeoutSegs)
        {
            // Returns true only when the reply status is Success; a timeout or other status
            // returns false.
            Ping ping = new Ping();
            PingOptions pingOptions = new PingOptions();
            pingOptions.DontFragment = true;

            string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data);

            try
            {
                // The timeout is given in seconds and converted to milliseconds, so 7 becomes
                // 7000.
                PingReply reply = ping.Send(pIp, (pTimeoutSegs * 1000), buffer, pingOptions);
                if (reply.Status == IPStatus.Success)
                    return true;
                else return false;
            }
            catch (Exception)
            {
                // Errors from Send, such as an invalid host name, reach the caller; the finally
                // block still disposes the Ping.
                throw;
            }
            finally
            {
                ping.Dispose();
            }
        }

        /// <summary>
        /// Actualizar Usuarios en el Dispositivo
        /// </summary>
        /// <param name="arrEmpleados"></param>
        /// <param name="pActFPT"></param>
        /// <param name="pActDatosEMP"></param>
        /// <param name="pLimpiarEMP"></param>
        public void Cargar_Empleados_enDispo(List<VOEmpleado> arrEmpleados, Boolean pActFPT, Boolean pActDatosEMP, Boolean pLimpiarEMP)
        {
            try
            {
                // Calls Conectar itself, which closes and reopens an existing connection; if it
                // fails, errorNum and mensaje from Conectar remain as the result.
                Conectar();
                if (Conectado)
                {
                    string pPIN = "";
                    string nombreEMP = "";
                    int TmpFlag = 0;
                    string TmpData = "";
                    string passtxt = "";
                    int privilege = 0;
                    bool isEnabled = false;
                    int iFinger = 1;

                    // Counts users written in this call only; failed users leave it unchanged.
                    cantEMPactualizados = 0;

                    objLibZk.EnableDevice(codigo, false);

                    // When requested, the device data is cleared before uploading, so the device
                    // ends up with only the users in arrEmpleados.
                    if (pLimpiarEMP)
                    {
                        if (objLibZk.ClearData(codigo, 5))//Borra toda la info (Fingers incluido)
                        {
                            objLibZk.RefreshData(codigo);//the data in the device should be refreshed
                        }
                        else
                            objLibZk.GetLastError(ref idwErrorCode);
                    }

                    // Every user goes through the string-PIN SSR call whatever the family; a
                    // failed user write does not stop its templates from being attempted.
                    foreach (VOEmpleado pEmpleado in arrEmpleados)
                    {
                        pPIN = pEmpleado.Codigo;
                        nombreEMP = pEmpleado.Descripcion;
                        passtxt = pEmpleado.Password;
                        // EstadoId must have a value; it is converted to the enabled flag passed
                        // to the device.
                        isEnabled = Convert.ToBoolean(pEmpleado.EstadoId.Value);
                        privilege = pEmpleado.Privilegio;
                        if (objLibZk.SSR_SetUserInfo(codigo, pPIN, nombreEMP, passtxt, privilege, isEnabled)) //upload user information to the device
                        {
                            cantEMPactualizados++;
                        }
                        else
                        {
                            objLibZk.GetLastError(ref idwErrorCode);
                            errorNum = idwErrorCode;
                            mensaje = "Error: No se puede Grabar en Dispositivo, ErrorCode= " + idwErrorCode.ToString();
                        }

                        if (pActFPT)
                        {
                            foreach (VOFPT item in pEmpleado.ArrFPT)
                            {
                                // FingerId is the template index on the device.
                                iFinger = item.FingerId;
                                // Template text is trimmed before upload; the template's own
                                // FingerId and Flag are sent as they are.
                                TmpData = item.FPtemplate.Trim();
                                TmpFlag = item.Flag;
                                if (objLibZk.SetUserTmpExStr(codigo, pPIN, iFinger, TmpFlag, TmpData)) //upload templates information to the device
                                {
                                }
                                else
                                {
                                    // Each failure overwrites errorNum and mensaje, so only the
                                    // last failing user or template is described.
                                    objLibZk.GetLastError(ref idwErrorCode);
                                    errorNum = idwErrorCode;
                                    mensaje = "Error: No se puede Grabar en Dispositivo, ErrorCode= " + idwErrorCode.ToString();
                                }

                            }
                        }
                    }
                    objLibZk.RefreshData(codigo);//the data in the device should be refreshed
                    // Success is reported only when no user or template write recorded an error.
                    if (string.IsNullOrEmpty(mensaje))
                    {
                        errorNum = 0;
                        mensaje = "Todo OK";
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The device disabled above is enabled again, also when an upload throws.
                if (Conectado) objLibZk.EnableDevice(codigo, true);//enable the device
            }
        }
        /// <summary>
        /// Actualizar un Usuario en el Dispositivo
        /// </summary>
        /// <param name="pEmpleado"></param>
        /// <param name="pActFPT"></param>
        public void Cargar_Empleado(VOEmpleado pEmpleado, Boolean pActFPT)
        {
            try
            {
                if (Conectado)
                {
                    // All result fields are reset, so the message after the call describes only
                    // this employee.
                    swEMPactualizadoOK = false;
                    cantHuellasActOK = 0;
                    cantHuellasActError = 0;
                    tipoMsg = "";
                    mensaje = string.Empty;

                    string pPIN = "";
                    int pPINint = 0;
                    string nombreEMP = "";
                    int TmpFlag = 0;
                    string TmpData = "";
                    int TmpLength = 0;
                    string passtxt = "";
                    int privilege = 0;
                    bool isEnabled = false;
                    int iFinger = 1;

                    cantEMPactualizados = 0;

                    pPIN = pEmpleado.Codigo;
                    pPINint = 0;
                    nombreEMP = pEmpleado.Descripcion;
                    passtxt = pEmpleado.Password;
                    isEnabled = Convert.ToBoolean(pEmpleado.EstadoId.Value);
                    privilege = pEmpleado.Privilegio;

                    // BW devices need an integer PIN; Convert.ToInt32 throws for a code such as
                    // "A12", and the catch below passes that exception on.
                    if (familyDispoId == VODispoZK.eFamilia.BW.GetHashCode())
                    {
                        pPINint = Convert.ToInt32(pEmpleado.Codigo);
                        if (objLibZk.SetUserInfo(codigo, pPINint, nombreEMP, passtxt, privilege, isEnabled)) //upload user information to the device
                        {
                            swEMPactualizadoOK = true;
                        }
                        else
                        {
                            objLibZk.GetLastError(ref idwErrorCode);
                            errorNum = idwErrorCode;
                            tipoMsg = "Error";
                            mensaje = "No se puede Grabar en Dispositivo, ErrorCode= " + idwErrorCode.ToString();
                        }
                    }
                    else
                    {
                        if (objLibZk.SSR_SetUserInfo(codigo, pPIN, nombreEMP, passtxt, privilege, isEnabled)) //upload user information to the device
                        {
                            swEMPactualizadoOK = true;
                        }
                        else
                        {
                            objLibZk.GetLastError(ref idwErrorCode);
                            errorNum = idwErrorCode;
                            tipoMsg = "Error";
                            mensaje = "No se puede Grabar en Dispositivo, ErrorCode= " + idwErrorCode.ToString();
                        }
                    }
                    if (pActFPT)
                    {
                        // For FACE devices only a template with FingerId 50 is uploaded, the same
                        // index LeerEmpleados uses for face data; any other entry is ignored.
                        if (familyDispoId == VODispoZK.eFamilia.FACE.GetHashCode())
                        {
                            foreach (VOFPT item in pEmpleado.ArrFPT)
                            {
                                if (item.FingerId == 50)
                                {
                                    iFinger = item.FingerId;
                                    TmpData = item.FPtemplate.Trim();
                                    TmpLength = item.LeghtFPT;
                                    if (objLibZk.SetUserFaceStr(codigo, pPIN, iFinger, TmpData, TmpLength))
                                        cantHuellasActOK++;
                                    else
                                        cantHuellasActError++;

                                }

                            }
                        }
                        else
                        {
                            // Other families upload every template in ArrFPT; failures are only
                            // counted and do not touch errorNum or mensaje.
                            foreach (VOFPT item in pEmpleado.ArrFPT)
                            {
                                iFinger = item.FingerId;
                                TmpData = item.FPtemplate.Trim();
                                TmpFlag = item.Flag;
                                if (objLibZk.SetUserTmpExStr(codigo, pPIN, iFinger, TmpFlag, TmpData)) //upload templates information to the device
                                {
                                    cantHuellasActOK++;
                                }
                                else
                                {
                                    cantHuellasActError++;
                                }

                            }
                        }
                    }

                    objLibZk.RefreshData(codigo);//the data in the device should be refreshed
                    // When the user write succeeded the message is rebuilt from the counters, such
                    // as 3 saved and 1 failed giving an "Advertencia" with both numbers; when it
                    // failed, the error message set above is kept.
                    if (swEMPactualizadoOK)
                    {
                        tipoMsg = "OK";
                        mensaje = "Actualizado correctamente. Huellas Grabadas (" + cantHuellasActOK.ToString().Trim() + ")";
                        if (cantHuellasActError > 0)
                        {
                            tipoMsg = "Advertencia";
                            mensaje = mensaje + ", Huellas con error al Grabar (" + cantHuellasActError.ToString().Trim() + ")";
                        }
                    }
                   
                }
                else
                {
                    // Reached when Conectar has not been called or failed; nothing is sent to the
                    // device.
                    tipoMsg = "Error";
                    mensaje = "Error de conexión con dispositivo";
                }


            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        ///  Habilitar o Deshabilitar el Dispositivo
        /// </summary>
        /// <param name="pEstado"></param>
        /// <returns></returns>
        public bool HabilitarDispositivo(bool pEstado)
        {
            // Returns the SDK result so callers can tell whether the enable or disable took
            // effect.
            return objLibZk.EnableDevice(codigo, pEstado);
        }

        /// <summary>
        /// Runs the same ClearData call used by Cargar_Empleados_enDispo, without disabling the
        /// device first and without touching errorNum.
        /// </summary>
        public void LimpiarEmpleados()
        {
            if (objLibZk.ClearData(codigo, 5))
            {
                objLibZk.RefreshData(codigo);
                tipoMsg = "OK";
                mensaje = "Registros limpiados correctamente.";
            }
            else
            {
                // The SDK error code goes to the shared field only; it is not added to the
                // message.
                objLibZk.GetLastError(ref idwErrorCode);
                tipoMsg = "Error";
                mensaje = "Limpiando registros en dispositivo. ";
            }
        }

        /// <summary>
        /// Trae la Cantidad de Usuarios contenidos en el Dispositivo
        /// </summary>
        public void Trae_Cnt_Empleados()
        {
            string dwEnrollNumber = "";
            int spin = 0;
            string sname = "";
            string scardnumber = "";
            int spriv = 0;
            bool senable = false;
            int cantEmp = 0;
            int cantAdms = 0;

            // The device stays disabled while the user list is read into SDK memory and walked,
            // and is enabled again before the counts are stored.
            objLibZk.EnableDevice(codigo, false);

            objLibZk.ReadAllUserID(codigo);    //read all the user information to the memory

            // BW devices use the integer-PIN call and all others the SSR string-PIN call, as in
            // LeerEmpleados.
            if (familyDispoId == VODispoZK.eFamilia.BW.GetHashCode())
            {
                while (objLibZk.GetAllUserInfo(codigo, ref spin, ref sname, ref scardnumber, ref spriv, ref senable))
                {
                    // Privilege 3 is counted as an admin; every other value counts as an employee,
                    // so the two totals add up to all users read.
                    if (spriv == 3)
                        cantAdms++;
                    else
                        cantEmp++;
                }
            }
            else
            {
                while (objLibZk.SSR_GetAllUserInfo(codigo, out dwEnrollNumber, out sname, out scardnumber, out spriv, out senable)) //get the information in the machine
                {
                    if (spriv == 3)
                        cantAdms++;
                    else
                        cantEmp++;
                }
            }

            objLibZk.EnableDevice(codigo, true);

            // Both totals are assigned only after the walk ends, so they always come from the same
            // read.
            CantAdmons = cantAdms;
            cantEmpleados = cantEmp;
        }
        #endregion
    }
}
