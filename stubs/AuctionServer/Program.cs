// Stand-in for the auction server that the window talks to: its HTTP API (auction details, price offers)
// and its SignalR 2 hub, bound to 127.0.0.1. Start: dotnet run --project stubs/AuctionServer
// [--urls http://127.0.0.1:5180] [--seed FILE]
using System.Text.Json;
using AuctionServer;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
if (builder.Configuration["urls"] == null) builder.WebHost.UseUrls("http://127.0.0.1:5180");
var app = builder.Build();

var auctions = new Auctions(builder.Configuration["seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
var hub = new SignalR2(auctions);
var json = new JsonSerializerOptions { PropertyNamingPolicy = null };

// A list of envelopes {response_status, response_JSON}, as the window reads it.
IResult Envelope(bool ok, object rows) =>
    Results.Json(new[] { new Dictionary<string, object> { ["response_status"] = ok, ["response_JSON"] = rows } }, json);

app.MapPost("/auction/auction_details/{id}", (string id) =>
    auctions.Exists(id) ? Envelope(true, new[] { auctions.Details(id) }) : Envelope(false, Array.Empty<object>()));

app.MapPost("/auction/insert_price_offer", async (HttpRequest req) =>
{
    var form = await req.ReadFormAsync();
    string auctionId = form["auction_id"];
    var (accepted, desc) = auctions.Insert(auctionId, form["org_id"], form["auction_user_id"], form["call_price"]);
    if (accepted) hub.SendToGroup(auctionId, hub.Tick(auctionId, withLists: true));
    return Results.Json(new Dictionary<string, object> { ["response_status"] = accepted, ["server_desc"] = desc }, json);
});

app.MapPost("/auction/price_offer_list", async (HttpRequest req) =>
{
    string auctionId = (await req.ReadFormAsync())["auction_id"];
    return auctions.Exists(auctionId) ? Envelope(true, auctions.Offers(auctionId)) : Envelope(false, Array.Empty<object>());
});

hub.Map(app);
_ = hub.RunClock(app.Lifetime.ApplicationStopping);
app.Run();
