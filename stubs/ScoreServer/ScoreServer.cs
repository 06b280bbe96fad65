// Stand-in for the game's score server, a PHP SOAP service (service/service.php) that can't be had
// here. It answers the proxy in Reference.cs over SOAP 1.1, document/literal, and keeps the scores
// in memory only. Start it with the address to listen on: ScoreServer http://127.0.0.1:8080/
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;

namespace ScoreServerStandIn {
    public class ScoreServer {
        private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace service = "http://schemas.elvatix.net/services/";

        private readonly HttpListener listener = new HttpListener();
        private readonly List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();

        public ScoreServer(string prefix) {
            listener.Prefixes.Add(prefix);
        }

        public static void Main(string[] args) {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";
            new ScoreServer(prefix).Start();
            Console.WriteLine("score service stand-in at " + prefix + "service/service.php");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start() {
            listener.Start();
            new Thread(() => {
                while (listener.IsListening) {
                    try {
                        answer(listener.GetContext());
                    }
                    catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException) {
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() {
            listener.Close();
        }

        private void answer(HttpListenerContext context) {
            HttpListenerResponse response = context.Response;
            if (context.Request.HttpMethod != "POST" || !context.Request.Url.AbsolutePath.EndsWith("/service/service.php")) {
                response.StatusCode = 404;
                response.Close();
                return;
            }
            // The body's first element names the operation and holds its parameters.
            XElement call = XDocument.Load(context.Request.InputStream).Descendants(soap + "Body").Elements().First();
            // SOAP 1.1 answers a failed call with a Fault element and HTTP status 500, but this
            // never does. An operation other than the two below gets an empty response element
            // named after it, and an AddScore whose score is not a whole number is stored as 0.
            XElement result = new XElement(service + (call.Name.LocalName + "Response"));
            lock (scores) {
                if (call.Name.LocalName == "AddScore") {
                    int score;
                    int.TryParse(parameter(call, "score"), out score);
                    scores.Add(new KeyValuePair<string, int>(parameter(call, "name"), score));
                }
                else if (call.Name.LocalName == "GetScores") {
                    // One line a score, best first: rank~name~score.
                    IEnumerable<string> lines = scores.OrderByDescending(s => s.Value).Select((s, i) => (i + 1) + "~" + s.Key + "~" + s.Value);
                    result.Add(new XElement(service + "scoreList", string.Join("\n", lines)));
                }
            }
            XDocument reply = new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", soap), new XElement(soap + "Body", result)));
            response.ContentType = "text/xml; charset=utf-8";
            reply.Save(response.OutputStream);
            response.Close();
        }

        private static string parameter(XElement call, string name) {
            return call.Elements().Where(e => e.Name.LocalName == name).Select(e => e.Value).FirstOrDefault();
        }
    }
}
