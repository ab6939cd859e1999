// Stand-in for the LiveXAML runtime (the LiveXAML package, which is not served here): its log,
// written to the console. The level indents the line.
using System;

namespace __livexaml
{
    static class Logger
    {
        public static void WriteLine(string message, int level)
        {
            Console.WriteLine("LiveXAML: " + new string(' ', 2 * Math.Max(level, 0)) + message);
        }

        public static void Exception(Exception exception, int level)
        {
            WriteLine(exception.ToString(), level);
        }

        public static void u(string message)
        {
            WriteLine(message, 0);
        }
    }
}
