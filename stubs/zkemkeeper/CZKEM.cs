// Stand-in for the biometric clock SDK (the COM class zkemkeeper.CZKEM): there is no clock here, so
// this is a plain in-memory clock with the members that VODispoZK calls. Its state lives per
// "ip:port" in a static table, so another VODispoZK on the same address sees what the first wrote.
// Connect_Net succeeds for any address. Attendance records are put in only by a caller of Reloj.
using System;
using System.Collections.Generic;
using System.Linq;

namespace zkemkeeper
{
    public class CZKEM
    {
        /// <summary>
        /// The state of one clock.
        /// </summary>
        public class EstadoReloj
        {
            public readonly List<Usuario> Usuarios = new List<Usuario>();
            public readonly List<Registro> Registros = new List<Registro>();
            public readonly Dictionary<string, string> Opciones = new Dictionary<string, string>();
            public string Firmware = "1.0";
            public TimeSpan DesfaseHora;
            public bool Habilitado = true;
            public int Reinicios;
        }

        public class Usuario
        {
            public string Pin, Nombre, Clave, Cara;
            public int Privilegio, LargoCara;
            public bool Habilitado;
            /// <summary>Finger index → (flag, template).</summary>
            public readonly Dictionary<int, Tuple<int, string>> Huellas = new Dictionary<int, Tuple<int, string>>();
        }

        /// <summary>
        /// An attendance record: who, when, how verified, in/out mode and work code.
        /// </summary>
        public class Registro
        {
            public string Pin;
            public DateTime Fecha;
            public int Verificacion, Movimiento, CodigoTrabajo;
        }

        private static readonly Dictionary<string, EstadoReloj> relojes = new Dictionary<string, EstadoReloj>();

        /// <summary>
        /// The clock at that address, made on first use.
        /// </summary>
        public static EstadoReloj Reloj(string ip, int puerto)
        {
            lock (relojes)
            {
                string clave = ip + ":" + puerto;
                if (!relojes.ContainsKey(clave)) relojes[clave] = new EstadoReloj();
                return relojes[clave];
            }
        }

        private const int SinConexion = -2, NoEncontrado = -1;
        private EstadoReloj reloj;
        private int ultimoError;
        private Queue<Registro> lecturaRegistros = new Queue<Registro>();
        private Queue<Usuario> lecturaUsuarios = new Queue<Usuario>();

        private bool Resultado(bool ok, int error)
        {
            ultimoError = ok ? 0 : error;
            return ok;
        }

        private bool Conectado() { return Resultado(reloj != null, SinConexion); }

        private Usuario BuscarUsuario(string pin)
        {
            return reloj == null ? null : reloj.Usuarios.FirstOrDefault(u => u.Pin == pin);
        }

        public bool Connect_Net(string IPAdd, int Port)
        {
            reloj = Reloj(IPAdd, Port);
            return Resultado(true, 0);
        }

        public void Disconnect() { reloj = null; }

        public bool GetLastError(ref int dwErrorCode)
        {
            dwErrorCode = ultimoError;
            return true;
        }

        public bool GetFirmwareVersion(int dwMachineNumber, ref string strVersion)
        {
            if (!Conectado()) return false;
            strVersion = reloj.Firmware;
            return true;
        }

        public bool GetSysOption(int dwMachineNumber, string Option, out string Value)
        {
            Value = null;
            return Conectado() && Resultado(reloj.Opciones.TryGetValue(Option, out Value), NoEncontrado);
        }

        public bool SetSysOption(int dwMachineNumber, string Option, string Value)
        {
            if (!Conectado()) return false;
            reloj.Opciones[Option] = Value;
            return true;
        }

        /// <summary>
        /// Registers nothing and raises no event, unlike the SDK, whose RegEvent subscribes to the
        /// clock's real-time events for the mask; here it only checks the connection.
        /// </summary>
        public bool RegEvent(int dwMachineNumber, int EventMask) { return Conectado(); }

        /// <summary>
        /// Only stores the flag, which nothing in this stub reads, unlike the SDK, where disabling
        /// the device keeps users from using the clock until it is enabled again.
        /// </summary>
        public bool EnableDevice(int dwMachineNumber, bool bFlag)
        {
            if (!Conectado()) return false;
            reloj.Habilitado = bFlag;
            return true;
        }

        public bool RefreshData(int dwMachineNumber) { return Conectado(); }

        /// <summary>
        /// Loads the attendance log for the Get*GeneralLogData calls; an empty log fails with error 0.
        /// </summary>
        public bool ReadGeneralLogData(int dwMachineNumber)
        {
            if (!Conectado()) return false;
            lecturaRegistros = new Queue<Registro>(reloj.Registros);
            return Resultado(lecturaRegistros.Count > 0, 0);
        }

        public bool GetGeneralLogData(int dwMachineNumber, ref int dwWorkCode, ref int dwEnrollNumber, ref int dwSecond, ref int dwVerifyMode,
            ref int dwInOutMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute)
        {
            if (lecturaRegistros.Count == 0) return false;
            Registro r = lecturaRegistros.Dequeue();
            dwWorkCode = r.CodigoTrabajo; dwEnrollNumber = int.Parse(r.Pin); dwSecond = r.Fecha.Second;
            dwVerifyMode = r.Verificacion; dwInOutMode = r.Movimiento;
            dwYear = r.Fecha.Year; dwMonth = r.Fecha.Month; dwDay = r.Fecha.Day; dwHour = r.Fecha.Hour; dwMinute = r.Fecha.Minute;
            return true;
        }

        public bool SSR_GetGeneralLogData(int dwMachineNumber, out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear,
            out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, ref int dwWorkCode)
        {
            dwEnrollNumber = null;
            dwVerifyMode = dwInOutMode = dwYear = dwMonth = dwDay = dwHour = dwMinute = dwSecond = 0;
            if (lecturaRegistros.Count == 0) return false;
            Registro r = lecturaRegistros.Dequeue();
            dwEnrollNumber = r.Pin; dwVerifyMode = r.Verificacion; dwInOutMode = r.Movimiento; dwWorkCode = r.CodigoTrabajo;
            dwYear = r.Fecha.Year; dwMonth = r.Fecha.Month; dwDay = r.Fecha.Day; dwHour = r.Fecha.Hour; dwMinute = r.Fecha.Minute; dwSecond = r.Fecha.Second;
            return true;
        }

        public bool ClearGLog(int dwMachineNumber)
        {
            if (!Conectado()) return false;
            reloj.Registros.Clear();
            return true;
        }

        /// <summary>
        /// Status 6 is the number of attendance records.
        /// </summary>
        public bool GetDeviceStatus(int dwMachineNumber, int dwStatus, ref int dwValue)
        {
            // Only status 6 is answered, and any other code fails with error -1, unlike the SDK,
            // which reports many counts, such as users and templates.
            if (!Conectado() || !Resultado(dwStatus == 6, NoEncontrado)) return false;
            dwValue = reloj.Registros.Count;
            return true;
        }

        /// <summary>
        /// Loads the users for the Get*AllUserInfo calls.
        /// </summary>
        public bool ReadAllUserID(int dwMachineNumber)
        {
            if (!Conectado()) return false;
            lecturaUsuarios = new Queue<Usuario>(reloj.Usuarios);
            return true;
        }

        /// <summary>
        /// Like RefreshData, this only checks the connection; templates are read straight from each
        /// Usuario, unlike the SDK, which loads them from the clock first.
        /// </summary>
        public bool ReadAllTemplate(int dwMachineNumber) { return Conectado(); }

        public bool SSR_GetAllUserInfo(int dwMachineNumber, out string dwEnrollNumber, out string Name, out string Password, out int Privilege, out bool Enabled)
        {
            dwEnrollNumber = Name = Password = null;
            Privilege = 0;
            Enabled = false;
            if (lecturaUsuarios.Count == 0) return false;
            Usuario u = lecturaUsuarios.Dequeue();
            dwEnrollNumber = u.Pin; Name = u.Nombre; Password = u.Clave; Privilege = u.Privilegio; Enabled = u.Habilitado;
            return true;
        }

        public bool GetAllUserInfo(int dwMachineNumber, ref int dwEnrollNumber, ref string Name, ref string Password, ref int Privilege, ref bool Enabled)
        {
            string pin;
            if (!SSR_GetAllUserInfo(dwMachineNumber, out pin, out Name, out Password, out Privilege, out Enabled)) return false;
            dwEnrollNumber = int.Parse(pin);
            return true;
        }

        public bool SSR_SetUserInfo(int dwMachineNumber, string dwEnrollNumber, string Name, string Password, int Privilege, bool Enabled)
        {
            if (!Conectado()) return false;
            Usuario u = BuscarUsuario(dwEnrollNumber);
            if (u == null) reloj.Usuarios.Add(u = new Usuario { Pin = dwEnrollNumber });
            u.Nombre = Name; u.Clave = Password; u.Privilegio = Privilege; u.Habilitado = Enabled;
            return true;
        }

        public bool SetUserInfo(int dwMachineNumber, int dwEnrollNumber, string Name, string Password, int Privilege, bool Enabled)
        {
            return SSR_SetUserInfo(dwMachineNumber, dwEnrollNumber.ToString(), Name, Password, Privilege, Enabled);
        }

        public bool GetUserTmpExStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out int Flag, out string TmpData, out int TmpLength)
        {
            Flag = TmpLength = 0;
            TmpData = null;
            Usuario u = BuscarUsuario(dwEnrollNumber);
            if (!Resultado(u != null && u.Huellas.ContainsKey(dwFingerIndex), NoEncontrado)) return false;
            Flag = u.Huellas[dwFingerIndex].Item1;
            TmpData = u.Huellas[dwFingerIndex].Item2;
            TmpLength = TmpData.Length;
            return true;
        }

        public bool SetUserTmpExStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, int Flag, string TmpData)
        {
            Usuario u = BuscarUsuario(dwEnrollNumber);
            if (!Resultado(u != null, NoEncontrado)) return false;
            u.Huellas[dwFingerIndex] = Tuple.Create(Flag, TmpData);
            return true;
        }

        public bool GetUserFaceStr(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, ref string TmpData, ref int TmpLength)
        {
            Usuario u = BuscarUsuario(dwEnrollNumber);
            if (!Resultado(u != null && u.Cara != null, NoEncontrado)) return false;
            TmpData = u.Cara;
            TmpLength = u.LargoCara;
            return true;
        }

        public bool SetUserFaceStr(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, string TmpData, int TmpLength)
        {
            Usuario u = BuscarUsuario(dwEnrollNumber);
            if (!Resultado(u != null, NoEncontrado)) return false;
            u.Cara = TmpData;
            u.LargoCara = TmpLength;
            return true;
        }

        /// <summary>
        /// Reads this computer's time plus DesfaseHora, unlike the SDK, which reads the clock's own
        /// time; the offset stays zero unless a caller of Reloj changes it.
        /// </summary>
        public bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            if (!Conectado()) return false;
            DateTime hora = DateTime.Now + reloj.DesfaseHora;
            dwYear = hora.Year; dwMonth = hora.Month; dwDay = hora.Day; dwHour = hora.Hour; dwMinute = hora.Minute; dwSecond = hora.Second;
            return true;
        }

        /// <summary>
        /// Sets the clock to this computer's time.
        /// </summary>
        public bool SetDeviceTime(int dwMachineNumber)
        {
            if (!Conectado()) return false;
            reloj.DesfaseHora = TimeSpan.Zero;
            return true;
        }

        /// <summary>
        /// Only counts the call in Reinicios, unlike the SDK, which reboots the clock; here the
        /// connection and all state stay as they were.
        /// </summary>
        public bool RestartDevice(int dwMachineNumber)
        {
            if (!Conectado()) return false;
            reloj.Reinicios++;
            return true;
        }

        /// <summary>
        /// Flag 5 clears the users with their templates.
        /// </summary>
        public bool ClearData(int dwMachineNumber, int DataFlag)
        {
            // Any other flag fails with error -1, unlike the SDK, which also clears other kinds of
            // data by flag, such as the attendance log.
            if (!Conectado() || !Resultado(DataFlag == 5, NoEncontrado)) return false;
            reloj.Usuarios.Clear();
            return true;
        }
    }
}
