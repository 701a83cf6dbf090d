/*
 * Stand-in for the activation server, a licence server that this machine lacks. It listens on
 * 127.0.0.1 at the port given on its command line and answers every SOAP call of the PrinoVoWS
 * client (src/PrinoVoWS/Reference.cs) with a refusal, CustomerNotFound: it knows no customer and
 * never grants an activation, a deactivation or a check.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PrinoVo.Stubs
{
    /// <summary>
    /// A background thread serves connections one after another, each for a single request: header
    /// lines are read up to the blank line, the body is skipped by its Content-Length, and a
    /// response naming the last path segment of the SOAPAction is written before the connection
    /// closes; Stop ends the loop, since the pending accept then throws.
    /// </summary>
    public class ActivationServer
    {
        private readonly TcpListener m_listener;

        public ActivationServer(int nPort)
        {
            m_listener = new TcpListener(IPAddress.Loopback, nPort);
        }

        public void Start()
        {
            m_listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            m_listener.Stop();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                using (client)
                {
                    try
                    {
                        Answer(client.GetStream());
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Reads one request (a proxy's absolute address is taken as well) and answers the method
        /// named by its SOAPAction with "&lt;method&gt;Result" CustomerNotFound.
        /// </summary>
        private static void Answer(NetworkStream stream)
        {
            string sAction = "";
            int nLength = 0;
            string sLine;
            while ((sLine = ReadLine(stream)).Length > 0)
            {
                int nColon = sLine.IndexOf(':');
                if (nColon < 0)
                    continue;
                string sName = sLine.Substring(0, nColon).Trim().ToLowerInvariant();
                string sValue = sLine.Substring(nColon + 1).Trim();
                if (sName == "soapaction")
                    sAction = sValue.Trim('"');
                else if (sName == "content-length")
                    nLength = Int32.Parse(sValue);
                else if (sName == "expect")
                    Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
            }
            for (int nRead = 0; nRead < nLength && stream.ReadByte() >= 0; nRead++)
            {
            }

            string sMethod = sAction.Substring(sAction.LastIndexOf('/') + 1);
            string sBody = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + sMethod + "Response xmlns=\"http://tempuri.org/\"><" + sMethod + "Result>CustomerNotFound</" + sMethod + "Result>"
                + "</" + sMethod + "Response></soap:Body></soap:Envelope>";
            Write(stream, "HTTP/1.1 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: "
                + Encoding.UTF8.GetByteCount(sBody) + "\r\nConnection: close\r\n\r\n" + sBody);
        }

        private static string ReadLine(NetworkStream stream)
        {
            StringBuilder sb = new StringBuilder();
            int nByte;
            while ((nByte = stream.ReadByte()) >= 0 && nByte != '\n')
            {
                if (nByte != '\r')
                    sb.Append((char)nByte);
            }
            return sb.ToString();
        }

        private static void Write(NetworkStream stream, string sText)
        {
            byte[] abText = Encoding.UTF8.GetBytes(sText);
            stream.Write(abText, 0, abText.Length);
        }

        public static void Main(string[] args)
        {
            ActivationServer server = new ActivationServer(Int32.Parse(args[0]));
            server.Start();
            Console.WriteLine("Activation server stand-in on 127.0.0.1:" + args[0] + ", refusing every call.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
