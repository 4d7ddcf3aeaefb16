using System;
using System.IO;
using UnityEngine;

namespace Example
{
    /// <summary>Starts the game at MainMenu and reads commands from standard input or from the file named.</summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            bool quit = false;
            Application.quitting += () => quit = true;
            Host.Start("MainMenu");
            TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
            string line;
            while (!quit && (line = input.ReadLine()) != null)
                Host.Run(line);
            return 0;
        }
    }
}
