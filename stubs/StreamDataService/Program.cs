// Stand-in for the stream data service, as a console program:
//   StreamDataService.exe [messages file] [interval ms, default 1000] [port, default 8125]
// It prints every frame that a client sends, sends each logged-in client the non-empty lines of
// the messages file, one every interval, and sends each line typed on standard input to every
// logged-in client.
using System;
using System.IO;
using System.Linq;

namespace StreamDataService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string[] messages = args.Length > 0 ? File.ReadAllLines(args[0]).Where(l => l.Trim().Length > 0).ToArray() : new string[0];
            int interval = args.Length > 1 ? int.Parse(args[1]) : 1000;
            StreamDataServer server = new StreamDataServer(args.Length > 2 ? int.Parse(args[2]) : 8125, messages, interval);
            server.FrameReceived += (client, frame) => Console.WriteLine(client + " -> " + frame.Replace("\r", "").Replace("\n", ""));
            server.Start();
            Console.WriteLine("Listening on 127.0.0.1:" + server.Port + " with " + messages.Length + " messages every " + interval + " ms");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length > 0)
                {
                    server.Send(line);
                }
            }
            server.Stop();
        }
    }
}
