using System.Threading.Tasks;

namespace SAPbouiCOM.Framework.Tests
{
    internal static class Program
    {
        /// <summary>
        /// The xunit entry point, after one timer has run. The runner starts a timer as it returns;
        /// under Mono, a first timer that starts while the process exits aborts it (exit 134).
        /// </summary>
        public static int Main(string[] args)
        {
            Task.Delay(1).Wait();
            return Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
        }
    }
}
