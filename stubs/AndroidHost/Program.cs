using System;
using System.IO;

namespace AndroidHost
{
    /// <summary>
    /// Starts the app as Android would and runs commands from a script file (the first argument)
    /// or from standard input, printing the screen after each.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The phone's storage outlives the app, as Application.Properties do.
            Xamarin.Essentials.SecureStorage.FilePath = Path.Combine(AppContext.BaseDirectory, "SecureStorage.json");
            var host = new Host();
            Console.WriteLine(host.Start());
            var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            string line;
            while ((line = input.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                Console.WriteLine("> " + line);
                Console.WriteLine(host.Run(line));
            }
        }
    }
}
