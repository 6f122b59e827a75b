using System;
using System.IO;

namespace RallyHost
{
    public static class Program
    {
        /// <summary>Starts main_menu on a new profile, then runs the commands from standard input (or from the file named).</summary>
        public static int Main(string[] args)
        {
            var host = new Host(Console.Out);
            host.Start("main_menu");
            using (TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In)
            {
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                    Console.Out.WriteLine("> " + line.Trim());
                    host.Execute(line);
                }
            }
            return 0;
        }
    }
}
