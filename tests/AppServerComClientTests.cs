using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceModel;
using AppServerComInterop;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test opens the stand-in AppServer on a free port of 127.0.0.1 and connects to it as
    /// a COM client does.
    /// </summary>
    public class AppServerComClientTests : IDisposable
    {
        /// <summary>
        /// The message the client is expected to report when a session is lost and the call is not
        /// retried. Tests check it with Contains, so the COMException message may carry more text
        /// around it.
        /// </summary>
        private const string Inactivity = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";

        private readonly int port;

        private ServiceHost host;

        private readonly AppServerComClient client = new AppServerComClient();

        public AppServerComClientTests()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Namespace and class share the name AppServerStub, hence the doubled name.
            host = AppServerStub.AppServerStub.Open(port);
            client.Set_Appserver("127.0.0.1", port.ToString());
        }

        public void Dispose()
        {
            // Runs after the test body, so Dispose_ClosesTheChannel also checks that disposing the
            // client a second time does not throw.
            client.Dispose();
            host.Abort();
        }

        /// <summary>
        /// The session is lost: the stand-in is closed and opened again on the same port.
        /// </summary>
        private void RestartServer()
        {
            host.Abort();
            host = AppServerStub.AppServerStub.Open(port);
        }

        private int Login(object user)
        {
            object dataOut;
            string error;
            return client.ProgramLogin(new object[] { user, "secret" }, out dataOut, out error);
        }

        [Fact]
        public void ProgramLogin_ReturnsUserOrErrorWithoutUser()
        {
            object dataOut;
            string error;
            Assert.Equal(0, client.ProgramLogin(new object[] { "ana", "secret" }, out dataOut, out error));
            Assert.Equal(new object[] { "ana" }, (object[])dataOut);
            Assert.Equal("", error);

            Assert.Equal(1, client.ProgramLogin(new object[] { "" }, out dataOut, out error));
            Assert.Empty((object[])dataOut);
            Assert.Equal("The user is missing", error);

            // A login that fails on a lost session is not reported as success.
            RestartServer();
            // The failure shows up as result code 1 with an error text, not as an exception.
            Assert.Equal(1, client.ProgramLogin(new object[] { "ana", "secret" }, out dataOut, out error));
            Assert.NotEmpty(error);
        }

        [Fact]
        public void Generic_ReturnsItsInput()
        {
            object dataOut;
            Assert.Equal(0, client.Generic(new object[] { "a", 1 }, out dataOut));
            Assert.Equal(new object[] { "a", 1 }, (object[])dataOut);
        }

        [Fact]
        public void BuscarFechaServidor_ReturnsServerDate()
        {
            Assert.InRange(client.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void ActualizarSalidas_Succeeds()
        {
            client.ActualizarSalidas("PRG01");
        }

        [Fact]
        public void BuscarPathProgramaArreglo_ReturnsProgramAndParameters()
        {
            object dataOut;
            client.BuscarPathProgramaArreglo(new object[] { "PRG01" }, "params", "A", "ana", out dataOut);
            Assert.Equal(new object[] { "PRG01", "params", "A", "ana" }, (object[])dataOut);
        }

        [Fact]
        public void GenerarRMT_ReturnsServerResult()
        {
            Assert.Equal(0, client.GenerarRMT(new object[] { "RMT01" }));
        }

        [Fact]
        public void EjecutarSQL_SeesCompanyAndReportsEmptyStatement()
        {
            object dataOut;
            string error;
            client.AsignaEmpresa(new object[] { "EMP01" });
            Assert.Equal(0, client.EjecutarSQL(new object[] { "SELECT 1" }, out dataOut, out error));
            Assert.Equal(new object[] { "EMP01", "SELECT 1" }, (object[])dataOut);
            Assert.Equal("", error);

            Assert.Equal(1, client.EjecutarSQL(new object[] { "" }, out dataOut, out error));
            Assert.Empty((object[])dataOut);
            Assert.Equal("The statement is empty", error);

            // A statement that times out may have run already: it is reported, not sent again.
            Assert.Equal(0, Login("ana"));
            // A successful login exists to replay, yet EjecutarSQL is expected to throw instead of
            // reconnecting.
            RestartServer();
            Assert.Contains(Inactivity, Assert.Throws<COMException>(() => client.EjecutarSQL(new object[] { "SELECT 1" }, out dataOut, out error)).Message);
        }

        [Fact]
        public void AS_ApplyUpdates_DataComesBackThroughGetRecordsAndProviderNames()
        {
            object ownerData = "owner";
            int count;
            Assert.Equal(DBNull.Value, client.AS_ApplyUpdates("Applied", new byte[] { 1, 2, 3 }, 0, out count, ref ownerData));
            Assert.Equal(0, count);

            // A null command text is sent as "", a DBNull Params as {""}, and Params comes back as "".
            object parameters = DBNull.Value;
            Assert.Equal(new byte[] { 1, 2, 3 }, client.AS_GetRecords("Applied", -1, out count, 0, null, ref parameters, ref ownerData));
            Assert.Equal(1, count);
            Assert.Equal("", ownerData);
            Assert.Equal("", parameters);

            // The static store is shared by every test in the process, so other provider names may
            // be listed as well; hence Contains rather than Equal.
            Assert.Contains("Applied", ((string)client.AS_GetProviderNames()).Split(','));

            // A delta that times out may have been applied already: it is reported, not sent again.
            Assert.Equal(0, Login("ana"));
            RestartServer();
            Assert.Contains(Inactivity, Assert.Throws<COMException>(() => client.AS_ApplyUpdates("Applied", new byte[] { 4 }, 0, out count, ref ownerData)).Message);
        }

        [Fact]
        public void AS_RowRequest_ReturnsRow()
        {
            object ownerData = "owner";
            Assert.Equal(new byte[] { 4, 5 }, client.AS_RowRequest("Rows", new byte[] { 4, 5 }, 1, ref ownerData));
        }

        [Fact]
        public void AS_GetParams_ReturnsProviderName()
        {
            object ownerData = "owner";
            Assert.Equal("Params", client.AS_GetParams("Params", ref ownerData));
        }

        [Fact]
        public void AS_DataRequest_SendsDataAndDBNullAsOneItem()
        {
            Assert.Equal(2, client.AS_DataRequest("Data", new object[] { "x", "y" }));
            Assert.Equal(1, client.AS_DataRequest("Data", DBNull.Value));
        }

        [Fact]
        public void AS_Execute_ReturnsCommandTextInOwnerData()
        {
            object parameters = "";
            object ownerData = "owner";
            client.AS_Execute("Execute", "SELECT 1", ref parameters, ref ownerData);
            Assert.Equal("SELECT 1", ownerData);
        }

        [Fact]
        public void Faults_ReachCallerAsCOMExceptionWithTheirMessage()
        {
            // Equal rather than Contains: the fault text must become the whole COMException
            // message.
            Assert.Equal("The program code is empty", Assert.Throws<COMException>(() => client.ActualizarSalidas("")).Message);
            object parameters = "";
            object ownerData = "";
            Assert.Equal("The command text is empty", Assert.Throws<COMException>(() => client.AS_Execute("Execute", "", ref parameters, ref ownerData)).Message);
        }

        [Fact]
        public void NonArrayInput_IsReportedAsEachCallSays()
        {
            object dataOut;
            string error;
            // Each call handles non-array input in its own way. For ProgramLogin the COMException
            // message must not name the cast error. For GenerarRMT it must contain the full type
            // name. Generic lets InvalidCastException through unwrapped.
            string message = Assert.Throws<COMException>(() => client.ProgramLogin("ana", out dataOut, out error)).Message;
            Assert.DoesNotContain("InvalidCastException", message);
            Assert.Contains("System.InvalidCastException", Assert.Throws<COMException>(() => client.GenerarRMT("RMT01")).Message);
            Assert.Throws<InvalidCastException>(() => client.Generic("a", out dataOut));
        }

        [Fact]
        public void LostSession_ReconnectsAndReplaysLogin()
        {
            Assert.Equal(0, Login("ana"));
            object ownerData = "owner";
            int count;
            // The delta is stored in the static dictionary, so it outlives the restart.
            client.AS_ApplyUpdates("Reconnect", new byte[] { 7 }, 0, out count, ref ownerData);
            RestartServer();

            object parameters = "";
            // The first call after the restart is expected to reconnect, replay the "ana" login
            // and then read back the delta stored before the restart.
            Assert.Equal(new byte[] { 7 }, client.AS_GetRecords("Reconnect", -1, out count, 0, "", ref parameters, ref ownerData));
        }

        [Fact]
        public void LostSession_WithoutRetryReportsInactivity()
        {
            Assert.Equal(0, Login("ana"));
            RestartServer();
            object dataOut;
            // Generic is not retried after a lost session, even with a successful login available
            // to replay.
            Assert.Contains(Inactivity, Assert.Throws<COMException>(() => client.Generic(new object[] { "a" }, out dataOut)).Message);
        }

        [Fact]
        public void LostSession_ReplayedLoginFailureIsReported()
        {
            // The login fails with code 1. After the restart, AS_GetRecords replays it, and the
            // replayed failure's error text is expected to be the whole COMException message.
            Assert.Equal(1, Login(""));
            RestartServer();
            object parameters = "";
            object ownerData = "";
            int count;
            Assert.Equal("The user is missing", Assert.Throws<COMException>(() => client.AS_GetRecords("Params", -1, out count, 0, "", ref parameters, ref ownerData)).Message);
        }

        [Fact]
        public void Dispose_ClosesTheChannel()
        {
            // A fresh client that never made a call must also be disposable without throwing.
            new AppServerComClient().Dispose();
            client.Dispose();
            // After Dispose, the closed channel's ObjectDisposedException is expected to reach the
            // caller inside the COMException message.
            Assert.Contains("System.ObjectDisposedException", Assert.Throws<COMException>(() => client.BuscarFechaServidor()).Message);
        }
    }
}
