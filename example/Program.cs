// Does the COM client's part, as there is no COM here: calls AppServerComClient as a desktop
// program does through COM, each public method once, and prints each result.
using System;
using System.Linq;
using AppServerComInterop;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Formats any result for printing. Object arrays are shown recursively as {a, b}, so
        /// nested arrays keep their braces. Byte arrays are shown as hyphen-joined hex pairs by
        /// BitConverter, so {1, 2, 3} prints 01-02-03. DBNull prints as the word DBNull. Anything
        /// else goes through Convert.ToString, which gives an empty string for null.
        /// </summary>
        private static string Show(object value)
        {
            if (value is object[])
            {
                return "{" + string.Join(", ", ((object[])value).Select(Show)) + "}";
            }
            return value is byte[] ? BitConverter.ToString((byte[])value) : value is DBNull ? "DBNull" : Convert.ToString(value);
        }

        /// <summary>
        /// Expects at least five arguments. args[0] and args[1] go to Set_Appserver, args[2] and
        /// args[3] go to the login, and args[4] goes to AsignaEmpresa. With fewer arguments, the
        /// indexing throws IndexOutOfRangeException before any call is made.
        /// </summary>
        public static void Main(string[] args)
        {
            AppServerComClient client = new AppServerComClient();
            // Called before every other member, as the tests' constructor also does.
            client.Set_Appserver(args[0], args[1]);
            object dataOut;
            string error;
            // The login comes before AsignaEmpresa and the other calls; args[2] is sent again
            // later as the last text argument of BuscarPathProgramaArreglo.
            Console.WriteLine("ProgramLogin: " + client.ProgramLogin(new object[] { args[2], args[3] }, out dataOut, out error) + " " + Show(dataOut) + " " + error);
            client.AsignaEmpresa(new object[] { args[4] });
            Console.WriteLine("AsignaEmpresa: done");
            Console.WriteLine("Generic: " + client.Generic(new object[] { "a", 1 }, out dataOut) + " " + Show(dataOut));
            Console.WriteLine("BuscarFechaServidor: " + client.BuscarFechaServidor());
            client.ActualizarSalidas("PRG01");
            Console.WriteLine("ActualizarSalidas: done");
            client.BuscarPathProgramaArreglo(new object[] { "PRG01" }, "params", "A", args[2], out dataOut);
            Console.WriteLine("BuscarPathProgramaArreglo: " + Show(dataOut));
            Console.WriteLine("GenerarRMT: " + client.GenerarRMT(new object[] { "RMT01" }));
            Console.WriteLine("EjecutarSQL: " + client.EjecutarSQL(new object[] { "SELECT 1" }, out dataOut, out error) + " " + Show(dataOut) + " " + error);
            object ownerData = "owner";
            int count;
            Console.WriteLine("AS_ApplyUpdates: " + Show(client.AS_ApplyUpdates("Example", new byte[] { 1, 2, 3 }, 0, out count, ref ownerData)) + ", errors " + count);
            // A DBNull Params is reused by AS_Execute below after AS_GetRecords has changed it
            // through ref.
            object parameters = DBNull.Value;
            // ownerData is printed after the call so that it shows the value the call wrote back
            // through ref.
            Console.WriteLine("AS_GetRecords: " + Show(client.AS_GetRecords("Example", -1, out count, 0, "SELECT 1", ref parameters, ref ownerData)) + ", records " + count + ", owner data " + ownerData);
            Console.WriteLine("AS_RowRequest: " + Show(client.AS_RowRequest("Example", new byte[] { 4, 5 }, 1, ref ownerData)));
            Console.WriteLine("AS_GetParams: " + Show(client.AS_GetParams("Example", ref ownerData)));
            Console.WriteLine("AS_DataRequest: " + Show(client.AS_DataRequest("Example", new object[] { "x", "y" })));
            Console.WriteLine("AS_GetProviderNames: " + Show(client.AS_GetProviderNames()));
            client.AS_Execute("Example", "SELECT 1", ref parameters, ref ownerData);
            Console.WriteLine("AS_Execute: owner data " + ownerData);
            // Comes last: the tests show that calls made after Dispose fail with a COMException.
            client.Dispose();
            Console.WriteLine("Dispose: done");
        }
    }
}
