/*
 * Writes an exception to standard error, prefixed with the local time and its category.
 */
using System;

namespace SBase
{
    public static class Utils
    {
        public enum LogType { Error }

        public static void WriteLog(Exception exc, LogType type)
        {
            Console.Error.WriteLine(DateTime.Now + " " + type + ": " + exc);
        }
    }
}
