// STAND-IN: the update service that the program asks for its newest version cannot be had, so
// this small HTTP server on this machine takes its place. It answers GetVersion with the
// ServerVersion of an UpdateManifest file (DataContract XML), read anew for every request.
// Usage: mono UpdateServer.exe [manifest file] [prefix], by default UpdateManifest.xml and
// http://127.0.0.1:8731/ (the UpdateService setting of RenvaRel.config).
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading;
using DataContracts;

namespace Stubs
{
    public static class UpdateServer
    {
        static void Main(string[] args)
        {
            string manifestFile = args.Length > 0 ? args[0] : "UpdateManifest.xml";
            string prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:8731/";
            Start(manifestFile, prefix);
            Console.WriteLine("Update server stand-in at {0}, manifest {1}", prefix, Path.GetFullPath(manifestFile));
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts answering at the prefix; Stop the returned listener to end.
        /// </summary>
        public static HttpListener Start(string manifestFile, string prefix)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    Answer(context, manifestFile);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context, string manifestFile)
        {
            HttpListenerResponse response = context.Response;
            if (context.Request.Url.AbsolutePath.TrimEnd('/').EndsWith("/GetVersion"))
            {
                UpdateManifest manifest;
                using (FileStream file = File.OpenRead(manifestFile))
                {
                    manifest = (UpdateManifest)new DataContractSerializer(typeof(UpdateManifest)).ReadObject(file);
                }
                // The version goes out as a JSON string: "2.9.19", quotes included.
                response.ContentType = "application/json";
                new DataContractJsonSerializer(typeof(string)).WriteObject(response.OutputStream, manifest.ServerVersion);
            }
            else response.StatusCode = 404;
            response.Close();
        }
    }
}
