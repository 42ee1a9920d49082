/*
 * Reads resources compiled into this assembly through WPF pack URIs, either as a stream or as a
 * whole string. ReadResourceToString opens the stream and disposes its reader afterwards.
 */
using System;
using System.IO;
using System.Windows;

namespace PuttVis3D.GUI.Dialogs
{
    public static class Tools
    {
        private static readonly string AssemblyName =
            typeof(Tools).Assembly.GetName().Name;

        public static Stream OpenResourceStream(string resourcePath)
        {
            return Application
                .GetResourceStream(new Uri(
                    string.Format("pack://application:,,,/{0};component/{1}",
                                  AssemblyName,
                                  resourcePath),
                    UriKind.Absolute))
                .Stream;
        }

        public static string ReadResourceToString(string resourcePath)
        {
            using (StreamReader sr = new StreamReader(OpenResourceStream(resourcePath)))
                return sr.ReadToEnd();
        }
    }
}
