// Stand-in for the auction server's SignalR 2 endpoint (/signalr), speaking the wire protocol of the
// Microsoft.AspNet.SignalR.Client 2.x that the window uses: negotiate, the serverSentEvents transport
// (connect with its init message, reconnect, keep-alive), start, send (hub invocations and their results),
// abort and ping. One hub, AuctionHub, with JoinAuction and LeaveAuction; groups are kept per auction.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Channels;
using Microsoft.AspNetCore.WebUtilities;

namespace AuctionServer;

public class HubConnection
{
    public string Id { get; } = Guid.NewGuid().ToString();
    public string Token { get; } = Guid.NewGuid().ToString("N");
    public Channel<JsonNode> Outbox { get; } = Channel.CreateUnbounded<JsonNode>();
    public HashSet<string> Groups { get; } = new();
    public CancellationTokenSource Aborted { get; } = new();
    public long Cursor;
    public bool Streaming;
    public DateTime LostAt = DateTime.Now;
}

public class SignalR2
{
    public const string HubName = "AuctionHub";
    /// <summary>
    /// Both timeouts are 6 seconds here, far shorter than the SignalR 2 server defaults of a
    /// 30-second disconnect timeout and a 20-second keep-alive timeout, so a lost client is dropped
    /// within seconds.
    /// </summary>
    private const double KeepAliveTimeout = 6, DisconnectTimeout = 6;
    private static readonly JsonSerializerOptions Json = new() { PropertyNamingPolicy = null };
    private readonly ConcurrentDictionary<string, HubConnection> connections = new();
    private readonly Auctions auctions;

    public SignalR2(Auctions auctions) => this.auctions = auctions;

    public void Map(WebApplication app)
    {
        app.MapGet("/signalr/negotiate", (HttpRequest req) =>
        {
            var c = new HubConnection();
            connections[c.Token] = c;
            return Results.Json(new Dictionary<string, object>
            {
                ["Url"] = "/signalr", ["ConnectionToken"] = c.Token, ["ConnectionId"] = c.Id,
                ["KeepAliveTimeout"] = KeepAliveTimeout, ["DisconnectTimeout"] = DisconnectTimeout, ["ConnectionTimeout"] = 110.0,
                ["TryWebSockets"] = false, ["ProtocolVersion"] = (string)req.Query["clientProtocol"] ?? "1.5",
                ["TransportConnectTimeout"] = 5.0, ["LongPollDelay"] = 0.0,
            }, Json);
        });
        app.MapGet("/signalr/connect", (HttpContext ctx) => Stream(ctx, initial: true));
        // The messageId and groupsToken that the client sends on reconnect are not read here;
        // queued messages simply stay in the outbox. The SignalR 2 server instead resumes from the
        // given message id and restores the groups from the token.
        app.MapGet("/signalr/reconnect", (HttpContext ctx) => Stream(ctx, initial: false));
        app.MapGet("/signalr/start", (HttpRequest req) =>
            Find(req) == null ? Results.BadRequest("Unknown connection") : Results.Json(new { Response = "started" }, Json));
        app.MapGet("/signalr/ping", () => Results.Json(new { Response = "pong" }, Json));
        app.MapPost("/signalr/send", async (HttpRequest req) =>
        {
            var c = Find(req);
            if (c == null) return Results.BadRequest("Unknown connection");
            // The client posts "data=..." url-encoded, without a Content-Type.
            var form = QueryHelpers.ParseQuery(await new StreamReader(req.Body).ReadToEndAsync());
            return Results.Text(Invoke(c, JsonNode.Parse((string)form["data"])).ToJsonString(Json), "application/json");
        });
        app.MapPost("/signalr/abort", (HttpRequest req) =>
        {
            var c = Find(req);
            if (c == null) return Results.BadRequest("Unknown connection");
            Drop(c);
            return Results.Ok();
        });
    }

    private HubConnection Find(HttpRequest req) =>
        connections.TryGetValue((string)req.Query["connectionToken"] ?? "", out var c) ? c : null;

    private void Drop(HubConnection c)
    {
        connections.TryRemove(c.Token, out _);
        c.Aborted.Cancel();
        lock (c.Groups) c.Groups.Clear();
    }

    // The serverSentEvents transport: one long response that carries every message to the client.
    private async Task Stream(HttpContext ctx, bool initial)
    {
        var c = Find(ctx.Request);
        // Only the serverSentEvents transport is served, and any other gets 400. The SignalR 2
        // server also offers WebSockets, forever frame and long polling.
        if (c == null || (string)ctx.Request.Query["transport"] != "serverSentEvents")
        {
            ctx.Response.StatusCode = 400;
            return;
        }
        ctx.Response.ContentType = "text/event-stream";
        ctx.Response.Headers.CacheControl = "no-cache";
        using var stop = CancellationTokenSource.CreateLinkedTokenSource(ctx.RequestAborted, c.Aborted.Token);
        c.Streaming = true;
        try
        {
            await Write(ctx, "initialized");
            if (initial) await Write(ctx, new JsonObject { ["C"] = Cursor(c), ["S"] = 1, ["M"] = new JsonArray() }.ToJsonString(Json));
            while (!stop.IsCancellationRequested)
            {
                using var wait = CancellationTokenSource.CreateLinkedTokenSource(stop.Token);
                wait.CancelAfter(TimeSpan.FromSeconds(KeepAliveTimeout / 3));
                try
                {
                    await c.Outbox.Reader.WaitToReadAsync(wait.Token);
                }
                catch (OperationCanceledException) when (!stop.IsCancellationRequested)
                {
                    await Write(ctx, "{}");
                    continue;
                }
                var batch = new JsonArray();
                while (c.Outbox.Reader.TryRead(out var m)) batch.Add(m);
                await Write(ctx, new JsonObject { ["C"] = Cursor(c), ["M"] = batch }.ToJsonString(Json));
            }
        }
        catch (OperationCanceledException) { }
        catch (IOException) { }
        finally
        {
            c.Streaming = false;
            c.LostAt = DateTime.Now;
        }
    }

    private static string Cursor(HubConnection c) => Interlocked.Increment(ref c.Cursor).ToString();

    private static async Task Write(HttpContext ctx, string data)
    {
        await ctx.Response.WriteAsync("data: " + data + "\n\n");
        await ctx.Response.Body.FlushAsync();
    }

    // A hub invocation {"H","M","A","I"}; the answer is the result {"I"} or an error {"I","E"}.
    private JsonObject Invoke(HubConnection c, JsonNode call)
    {
        var id = call["I"]?.ToString();
        var args = call["A"]?.AsArray().Select(a => a?.ToString()).ToList() ?? new List<string>();
        if (!string.Equals((string)call["H"], HubName, StringComparison.OrdinalIgnoreCase))
            return new JsonObject { ["I"] = id, ["E"] = $"'{call["H"]}' Hub could not be resolved." };
        switch (((string)call["M"] ?? "").ToLowerInvariant())
        {
            case "joinauction" when args.Count == 4:
                lock (c.Groups) c.Groups.Add(args[0]);
                Console.WriteLine($"JoinAuction {args[0]} {c.Id}");
                if (auctions.Exists(args[0])) Send(new[] { c }, Tick(args[0], withLists: true));
                return new JsonObject { ["I"] = id };
            case "leaveauction" when args.Count == 1:
                lock (c.Groups) c.Groups.Remove(args[0]);
                Console.WriteLine($"LeaveAuction {args[0]} {c.Id}");
                return new JsonObject { ["I"] = id };
            default:
                return new JsonObject { ["I"] = id, ["E"] = $"'{call["M"]}' method could not be resolved." };
        }
    }

    public Dictionary<string, object> Tick(string auctionId, bool withLists)
    {
        var status = auctions.Status(auctionId);
        return new Dictionary<string, object>
        {
            ["server_status"] = status,
            ["server_time"] = auctions.ServerTime(auctionId, status),
            ["price_offers"] = withLists ? auctions.LastOffers(auctionId) : null,
            ["org_list"] = withLists ? auctions.Orgs(auctionId) : null,
        };
    }

    public void SendToGroup(string auctionId, Dictionary<string, object> tick) =>
        Send(connections.Values.Where(c => { lock (c.Groups) return c.Groups.Contains(auctionId); }), tick);

    private static void Send(IEnumerable<HubConnection> to, Dictionary<string, object> tick)
    {
        foreach (var c in to)
            c.Outbox.Writer.TryWrite(new JsonObject
            {
                ["H"] = HubName, ["M"] = "receiveTick", ["A"] = new JsonArray(JsonSerializer.SerializeToNode(tick, Json)),
            });
    }

    // Once a second: a tick to every auction group, and connections gone longer than the disconnect timeout are dropped.
    public async Task RunClock(CancellationToken stop)
    {
        using var timer = new PeriodicTimer(TimeSpan.FromSeconds(1));
        while (await timer.WaitForNextTickAsync(stop))
        {
            foreach (var c in connections.Values.Where(c => !c.Streaming && DateTime.Now - c.LostAt > TimeSpan.FromSeconds(DisconnectTimeout)))
            {
                Console.WriteLine($"Disconnected {c.Id}");
                Drop(c);
            }
            var groups = connections.Values.SelectMany(c => { lock (c.Groups) return c.Groups.ToList(); }).Distinct();
            foreach (var auctionId in groups.Where(auctions.Exists)) SendToGroup(auctionId, Tick(auctionId, withLists: false));
        }
    }
}
