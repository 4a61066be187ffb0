// Example host: serves this folder with Mono's own ASP.NET and writes the rendered Default.aspx
// to standard output. Usage: mono example/bin/Example.exe [host name, localhost when none]
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace Example
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets CreateApplicationHost hand back a proxy, so Process
    /// runs inside the new ASP.NET application domain.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public static void Main(string[] args)
        {
            // BaseDirectory is the bin folder with a trailing slash; after trimming it,
            // GetDirectoryName returns the parent, so /x/example/bin/ gives /x/example.
            string siteFolder = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
            Console.Write(Render(siteFolder, args.Length > 0 ? args[0] : "localhost"));
        }

        public static string Render(string siteFolder, string hostName)
        {
            // Creates an application domain rooted at siteFolder with virtual path / and builds a
            // Host inside it.
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", siteFolder);
            return host.Process(hostName);
        }

        public string Process(string hostName)
        {
            StringWriter output = new StringWriter();
            HttpRuntime.ProcessRequest(new Request(hostName, output));
            return output.ToString();
        }

        class Request : SimpleWorkerRequest
        {
            private string hostName;

            public Request(string hostName, TextWriter output) : base("Default.aspx", "", output)
            {
                this.hostName = hostName;
            }

            /// <summary>
            /// The page sees the given host name as its server name instead of the default.
            /// </summary>
            public override string GetServerName()
            {
                return hostName;
            }
        }
    }
}
