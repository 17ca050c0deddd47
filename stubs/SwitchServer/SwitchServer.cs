// Stand-in for the remote switch server that PJSwitch asks: a small HTTP server on 127.0.0.1 that
// answers getgameinfo.php?gameid=<id> with the state and comment it was started with.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public sealed class SwitchServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly int state;
    readonly int comment;

    public SwitchServer(int state, int comment)
    {
        this.state = state;
        this.comment = comment;
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        address = "http://127.0.0.1:" + port + "/getgameinfo.php?gameid=";
        Task.Run(Serve);
    }

    /// <summary>
    /// What PJSwitch.switchAddress points at.
    /// </summary>
    public string address { get; }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception)
            {
                return;
            }
            bool known = context.Request.Url.AbsolutePath == "/getgameinfo.php" && !string.IsNullOrEmpty(context.Request.QueryString["gameid"]);
            byte[] body = Encoding.UTF8.GetBytes(known ? "{\"state\":" + state + ",\"comment\":" + comment + "}" : "not found");
            context.Response.StatusCode = known ? 200 : 404;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Stop();
        listener.Close();
    }
}
