// Starts the stand-in for the MELNEVEX points service (see PointsBankServer).
using System;
using System.Threading;

namespace MelnevexBank
{
    public static class Program
    {
        /// <param name="args">The listening address; by default the one of src/App.config's URIs.</param>
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : PointsBankServer.ConfiguredPrefix();
            new PointsBankServer(prefix).Start();
            Console.WriteLine("MELNEVEX points service stand-in listening on " + prefix + " until stopped");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
