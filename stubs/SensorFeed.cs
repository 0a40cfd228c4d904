// Stand-in for the separate sensor program: a websocket server on ws://localhost:1122 that sends
// each reading its caller gives it, as one text message, to every connected client.
using WebSocketSharp.Server;

public class SensorFeed
{
    private class Readings : WebSocketBehavior { }
    private WebSocketServer server = new WebSocketServer("ws://localhost:1122");

    public SensorFeed() { server.AddWebSocketService<Readings>("/"); }
    public int clients => server.WebSocketServices["/"].Sessions.Count;
    public void Start() => server.Start();
    public void Stop() => server.Stop();
    public void Send(string reading) => server.WebSocketServices["/"].Sessions.Broadcast(reading);
}
