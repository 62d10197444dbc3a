using System;
using System.Runtime.InteropServices;

namespace AppServerComInterop
{
    /// <summary>
    /// Interfaz pública expuesta a COM.
    /// </summary>
    [ComVisible(true)]
    [Guid("67E16CB3-0031-4D3B-B258-259482BE2A49")]
    public interface IAppServerComClient
    {
        /// <summary>
        /// Establece la conexion al AppServer.
        /// </summary>
        /// <param name="host">Host del AppServer</param>
        /// <param name="port">Puerto del AppServer</param>
        void Set_Appserver(string host, string port);

        /// <summary>
        /// Login contra el AppServer.
        /// </summary>
        /// <param name="p_data_in">Parametros de entrada</param>
        /// <param name="p_data_out">Parametros de salida</param>
        /// <param name="p_txtError">Error en caso de ser retornado</param>
        /// <returns> 0 si todo fue bien</returns>        
        int ProgramLogin(object p_data_in,out object p_data_out, out string p_txtError);

        /// <summary>
        /// Metodo Generico
        /// </summary>
        /// <param name="pDataIN">Datos de Entrada</param>
        /// <param name="pDataOUT">Datos de Salida</param>
        /// <returns>0 si no hubo error</returns>
        int Generic(object pDataIN, out object pDataOUT);

        /// <summary>
        /// Busca la fecha en el servidor
        /// </summary>
        /// <returns>Fecha del servidor</returns>
        DateTime BuscarFechaServidor();

        /// <summary>
        /// Actualizar las tablas de control de salidas con el proceso seleccionado
        /// </summary>
        /// <param name="pStCodProg">Codigo del Programa</param>
        void ActualizarSalidas(string pStCodProg);

        /// <summary>
        /// Buscar la ruta del programa a mostrar
        /// </summary>
        /// <param name="pArrPrograma">Arreglo del programa</param>
        /// <param name="pStParams">Parametros</param>
        /// <param name="pStTipUsua">Codigo de Tipo de Usuario</param>
        /// <param name="pStCodUsua">Codigo de Usuario</param>
        /// <param name="pDataOUT">Variable con salida de datos</param>
        void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);

        /// <summary>
        /// Generar la RMT
        /// </summary>
        /// <param name="pDataIN">Data de Entrada</param>
        /// <returns>0 si no hubo error</returns>
        int GenerarRMT(object pDataIN);

        /// <summary>
        /// Asigna la empresa
        /// </summary>
        /// <param name="pDataIN">Data de Entrada</param>
        void AsignaEmpresa(object pDataIN);

        /// <summary>
        /// Ejecutar una sentencia SQL
        /// </summary>
        /// <param name="pDataIN">Data de Entrada</param>
        /// <param name="pDataOUT">Variable de salida de datos</param>
        /// <param name="pStError">Mensaje de Error de Salida</param>
        /// <returns>0 si no hay error</returns>
        int EjecutarSQL(object pDataIN,  out object pDataOUT,out string pStError);
    }


    /// <summary>
    /// Clase publica .Net que contiene los metodos que seran consumidos por la clase COM
    /// </summary>
    [ComVisible(true)]
    [Guid("538C7132-37A6-4DBF-87ED-790C64E10C51")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("KNmRprovBD.KNmRprov")]
    public class AppServerComClient : IAppServerComClient,Midas.IAppServer,IDisposable
    {
        #region "datos"

        /// <summary>
        /// WCF channel that every call goes through. Only Set_Appserver assigns it, so it stays
        /// null until the client calls Set_Appserver. Reconnection replaces it with a new channel.
        /// </summary>
        private ServiceReference.IAppServerWcfContract com;

        private object g_data_in;

        private object g_data_out;

        private string g_Txterror;

        /// <summary>
        /// The values passed to Set_Appserver are kept so that InicializaServer can build an
        /// equivalent channel after a failure.
        /// </summary>
        private string g_host;

        private string g_port;

        #endregion

        /// <summary>
        /// Text sent to the COM caller in place of the exception message when a call fails by
        /// timeout or communication error and is not retried.
        /// </summary>
        private string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";

        #region "Inicializador"
        private void InicializaServer()
        {
            // The channel must be rebuilt before the login, because the login has to run on the
            // new session. The endpoint values saved by the last Set_Appserver call are reused.
            Set_Appserver(g_host, g_port);
            // Reconnection replays the last ProgramLogin input stored in g_data_in against the new
            // channel. Only a result of exactly 1 raises here. A communication failure or timeout
            // inside ProgramLogin also returns 1, so the caller does not retry on a session that
            // is not logged in.
            if(ProgramLogin(g_data_in,out g_data_out,out g_Txterror)==1)
            {
                throw new System.Runtime.InteropServices.COMException(g_Txterror);
            }
        }
        #endregion

        #region "IAppServer"

        #region "Set_AppServer"
        public void Set_Appserver(string host, string port)
        {
            g_host = host;
            g_port = port;
            // The previous channel, if any, is released before it is replaced.
            if (com != null)
            {
                ((System.ServiceModel.IClientChannel)com).Abort();
            }
            com = new KactusDiscovery.ServiceWrapper<ServiceReference.IAppServerWcfContract>(host, port).Channel;
        }
        #endregion

        #region "AS_ApplyUpdates"
        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            try
            {
                object lObjRetorno = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                
                if (lObjRetorno == null)
                {
                    // A null result is turned into DBNull so that the COM caller receives a Null
                    // variant instead of an empty one.
                    return DBNull.Value;
                }

                return lObjRetorno;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // FaultException derives from CommunicationException, so this catch must stay
                // above the CommunicationException catch. Otherwise server-side faults would
                // trigger a reconnect and retry instead of being reported.
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                // Reconnects and retries only once. If the retry also fails, its exception leaves
                // this catch block as it is and is not wrapped in a COMException.
                InicializaServer();
                object lObjRetorno = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (lObjRetorno == null)
                {
                    return DBNull.Value;
                }
                return lObjRetorno;
                
            }
            catch (TimeoutException ex)
            {
                // The server may have applied the delta already, so a timeout is reported and the
                // updates are not sent again.
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                // The exception type name is joined to the message with no separator.
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }
        #endregion 

        #region "AS_GetRecords"
        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
        {
            // The service contract receives a string, so a null command text is sent as an empty
            // string.
            if (CommandText == null)
            {
                CommandText = "";
            }

            // DBNull becomes "" and is then wrapped below, so the server receives a one-element
            // array holding "".
            if (Params is DBNull)
            {
                Params = "";
            }

            object[] lObjArrParams;

            // An existing object[] is passed through unchanged. Any other single value is wrapped,
            // so "x" is sent as {"x"}.
            if (Params is object[])
            {
                lObjArrParams = (object[])Params;
            }
            else
            {
                lObjArrParams = new object[1];
                lObjArrParams[0] = Params;
            }

            try
            {
                object lObjRetorno = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref lObjArrParams, ref OwnerData);
                // After the call the caller's Params is always set to "". Parameter values
                // returned by the server in lObjArrParams are not copied back.
                Params = "";

                return lObjRetorno;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                // The retry sends the same lObjArrParams array that was passed by reference to the
                // failed attempt.
                object lObjRetorno = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref lObjArrParams, ref OwnerData);
                Params = "";
                return lObjRetorno;
            }
            catch (TimeoutException)
            {
                InicializaServer();
                object lObjRetorno = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref lObjArrParams, ref OwnerData);
                Params = "";
                return lObjRetorno;
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
            
        }
        #endregion 

        #region "AS_DataRequest"
        public object AS_DataRequest(string ProviderName, object Data)
        {
            object[] lObjArrTmp; 
            // Any value other than DBNull must be an object[]. The cast runs outside the try, so
            // an InvalidCastException reaches the caller unwrapped.
            if (!(Data is DBNull ))
            {
                lObjArrTmp = (object[])(Data);
            }
            else
            {
                // DBNull is sent as the one-element array {""}.
                lObjArrTmp = new Object[1];
                lObjArrTmp[0] = "";
            }
            try
            {                
                return com.AS_DataRequest(ProviderName, lObjArrTmp);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                // Communication errors are retried once after a reconnect, while timeouts are not.
                // A failure during the retry propagates unwrapped.
                return com.AS_DataRequest(ProviderName, lObjArrTmp);
            }
            catch (TimeoutException ex)
            {
                // The type name is joined directly to the inactivity message, with no separator.
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }
        #endregion 

        #region "AS_GetProviderNames"
        public object AS_GetProviderNames()
        {
            try
            {
                return com.AS_GetProviderNames();
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                // One retry after reconnecting, for communication errors only.
                InicializaServer();
                return com.AS_GetProviderNames();
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }
        #endregion

        #region "AS_GetParams"

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            try
            {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                // One retry after reconnecting. OwnerData is passed again as it was left by the
                // failed attempt.
                InicializaServer();
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }
        #endregion 

        #region "AS_RowRequest"
        public object AS_RowRequest(string ProviderName, object Row, 
             int RequestType, ref object OwnerData)
        {
            try
            {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                // One retry after reconnecting, for communication errors only.
                InicializaServer();
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }
        #endregion 

        #region "AS_Execute"
        public void AS_Execute(string ProviderName, string CommandText, 
            ref object Params, ref object OwnerData)
        {
            try
            {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                // AS_Execute never reconnects or retries. A communication error is reported with
                // its own message, not the inactivity text.
                throw new System.Runtime.InteropServices.COMException(ex.Message);                
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }
        #endregion 

        #endregion

        #region "ProgramLogin"
        /// <summary>
        /// Login contra el AppServer.
        /// </summary>
        /// <param name="p_data_in">Parametros de entrada</param>
        /// <param name="p_data_out">Parametros de salida</param>
        /// <param name="p_txtError">Error en caso de ser retornado</param>
        /// <returns> 0 si todo fue bien</returns>
        public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
        {
            try
            {
                // The input is stored before the cast so that InicializaServer can repeat the same
                // login after a reconnect. It is stored even when the cast below fails.
                g_data_in = p_data_in;
                // The input must be an object[]. The cast is inside the try, so a wrong type
                // reaches COM as a COMException carrying only the message.
                object[] lObjArrTmpIN = (object[])p_data_in;
                object[] lObjArrTmpOUT;
                int resultado = com.ProgramLogin(lObjArrTmpIN, out lObjArrTmpOUT, out p_txtError);
                p_data_out = lObjArrTmpOUT;
                return resultado;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                // Communication failures and timeouts here do not throw. They return 1, the
                // failed login code, set p_data_out to the boxed integer 0 and put the exception
                // text in p_txtError.
                p_data_out = 0;
                p_txtError = ex.Message;
                return 1;
            }
            catch (TimeoutException ex)
            {
                p_data_out = 0;
                p_txtError = ex.Message;
                return 1;
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }

        }
        #endregion

        #region "Generic"
        /// <summary>
        /// Metodo Generico
        /// </summary>
        /// <param name="pDataIN">Datos de Entrada</param>
        /// <param name="pDataOUT">Datos de Salida</param>
        /// <returns>0 si no hubo error</returns>
        public int Generic(object pDataIN, out object pDataOUT)
        {
            object[] lObjArrTmpIN;
            // DBNull is sent as {""}. Any other value must be an object[]. This cast runs outside
            // the try, so an InvalidCastException is not wrapped.
            if (pDataIN is DBNull)
            {
                lObjArrTmpIN = new object[1];
                lObjArrTmpIN[0] = "";
            }
            else
            {
                lObjArrTmpIN = (object[])pDataIN;
            }
            try
            {
                object[] lObjArrTmpOUT;
                int resultado = com.Generic(lObjArrTmpIN, out lObjArrTmpOUT);                
                pDataOUT = lObjArrTmpOUT;                
                return resultado;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException  ex)
            {
                // Generic never reconnects. Both communication errors and timeouts are reported
                // with the inactivity text.
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName +Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName +Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }
        #endregion

        #region "BuscarFechaServidor"
        /// <summary>
        /// Busca la fecha en el servidor
        /// </summary>        
        /// <returns>Fecha del servidor</returns>
        public DateTime BuscarFechaServidor()
        {
            try
            {
                return com.BuscarFechaServidor();
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException  ex)
            {
                // From here on, the type name and the message are separated by two spaces.
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  "  + Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        #endregion

        #region "ActualizarSalidas"
        /// <summary>
        /// Actualizar las tablas de control de salidas con el proceso seleccionado
        /// </summary>
        /// <param name="pStCodProg">Codigo del Programa</param>
        public void ActualizarSalidas(string pStCodProg)
        {
            try
            {
                // No reconnect for this call. A lost session is reported to the caller as
                // inactivity.
                com.ActualizarSalidas(pStCodProg);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException  ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  "  + Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        } 
        #endregion

        #region "BuscarPathProgramaArreglo"
        /// <summary>
        /// Buscar la ruta del programa a mostrar
        /// </summary>
        /// <param name="pArrPrograma">Arreglo del programa</param>
        /// <param name="pStParams">Parametros</param>
        /// <param name="pStTipUsua">Codigo de Tipo de Usuario</param>
        /// <param name="pStCodUsua">Codigo de Usuario</param>
        /// <param name="pDataOUT">Variable con salida de datos</param>
        public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT)
        {
            try
            {
                // The cast is inside the try, so a non-array input is reported as a COMException
                // that includes the InvalidCastException type name.
                object[] lObjArrPrograma = (object[])pArrPrograma;
                object[] lObjArrTmpOUT;
                com.BuscarPathProgramaArreglo(lObjArrPrograma, pStParams, pStTipUsua, pStCodUsua, out lObjArrTmpOUT);
                pDataOUT = lObjArrTmpOUT;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        } 
        #endregion

        #region "GenerarRMT"
        /// <summary>
        /// Generar la RMT
        /// </summary>
        /// <param name="pDataIN">Data de Entrada</param>
        /// <returns>0 si no hubo error</returns>
        public int GenerarRMT(object pDataIN)
        {
            try
            {
                // The input must be an object[]. A wrong type is wrapped in a COMException by the
                // last catch.
                object[] lObjArrTmp = (object[])pDataIN;
                return com.GenerarRMT(lObjArrTmp);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        #endregion

        #region "AsignaEmpresa"
        /// <summary>
        /// Asigna la empresa
        /// </summary>
        /// <param name="pDataIN">Data de Entrada</param>
        public void AsignaEmpresa(object pDataIN)
        {
            try
            {
                // The input must be an object[]. There is no retry, so after a reconnect made by
                // another call the company has to be assigned again by the client.
                object[] lObjArrTmp = (object[])pDataIN;
                com.AsignaEmpresa(lObjArrTmp);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        #endregion

        #region "EjecutarSQL"
        /// <summary>
        /// Ejecutar una sentencia SQL
        /// </summary>
        /// <param name="pDataIN">Data de Entrada</param>
        /// <param name="pDataOUT">Variable de salida de datos</param>
        /// <param name="pStError">Mensaje de Error de Salida</param>
        /// <returns>0 si no hay error</returns>
        public int EjecutarSQL(object pDataIN,  out object pDataOUT,out string pStError)
        {
            try
            {
                object[] lObjArrTmp = (object[])pDataIN;
                object[] lObjArrTmpOUT;
                // pStError comes only from the server. Every exception path either retries or
                // throws, so no exception text is copied into it.
                int resultado = com.EjecutarSQL(lObjArrTmp, out lObjArrTmpOUT, out pStError);
                pDataOUT = lObjArrTmpOUT;
                return resultado;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                // One reconnect and retry, as in AS_ApplyUpdates and AS_GetRecords. A second
                // failure propagates unwrapped.
                InicializaServer();
                // The input is cast again because the variables declared inside the try are out of
                // scope here.
                object[] lObjArrTmp = (object[])pDataIN;
                object[] lObjArrTmpOUT;
                int resultado = com.EjecutarSQL(lObjArrTmp, out lObjArrTmpOUT, out pStError);
                pDataOUT = lObjArrTmpOUT;
                return resultado;
            }
            catch (TimeoutException ex)
            {
                // The server may have run the statement already, so a timeout is reported and the
                // statement is not sent again.
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
            
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Nothing to release if Set_Appserver was never called.
            if (com != null)
            {
                // A channel in the Faulted state throws on Close, so it has to be aborted. Any
                // other state is closed normally.
                if (((System.ServiceModel.IClientChannel)com).State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ((System.ServiceModel.IClientChannel)com).Abort();
                }
                else
                {
                    ((System.ServiceModel.IClientChannel)com).Close();
                }
            }
        }

        #endregion
    }
}
