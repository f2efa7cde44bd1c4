// Starts the stand-in for the city hall's Galrino NFS-e web service:
//   mono prefeitura.exe PORTA [ALIQUOTA]
// ALIQUOTA is the ISS rate (in %) used where an RPS sends none; 2.00 when left out.
using System;
using System.Globalization;
using System.Threading;

namespace prefeitura
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int porta = int.Parse(args[0]);
            decimal aliquota = args.Length > 1 ? decimal.Parse(args[1], CultureInfo.InvariantCulture) : 2.00m;

            ServidorNfse servidor = new ServidorNfse(porta, aliquota);
            Console.WriteLine("Web service NFS-e em " + servidor.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
