// Stand-in for the file-exchange server that can't be had (see README): a console program that
// answers the client's ISolbelorExternalInterface calls on the address in its App.config, from
// the data folder named there. It runs until Enter is pressed or the process is stopped.
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace SOLBELOR.StandInServer
{
    public static class Program
    {
        public static void Main()
        {
            string address = ConfigurationManager.AppSettings["Address"];
            string dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DataFolder"]);

            ServerData data = new ServerData(dataFolder);
            data.CreateInboxFolders();
            FileExchangeService service = new FileExchangeService(data,
                ConfigurationManager.AppSettings["KeyDefault"], ConfigurationManager.AppSettings["VectorDefault"]);
            MtomHost host = new MtomHost(address, service);
            host.Start();
            Console.WriteLine("Stand-in server listening on {0}, data in {1}", address, data.Root);

            // Without a console (started in the background) it waits until the process is ended.
            if (Console.IsInputRedirected || Console.ReadLine() == null)
                Thread.Sleep(Timeout.Infinite);
            host.Stop();
        }
    }
}
