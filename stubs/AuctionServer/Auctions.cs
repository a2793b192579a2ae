// Stand-in for the auction server: the auctions, their taking-part companies and price offers, kept in memory
// from a seed file, with the status clock and the price rules that the auction window shows.
using System.Globalization;
using System.Text.Json;

namespace AuctionServer;

public class SeedUser { public string id { get; set; } public string name { get; set; } }

public class SeedOrg
{
    public string id { get; set; }
    public string org_name { get; set; }
    public string security_code { get; set; }
    public List<SeedUser> users { get; set; } = new();
}

public class SeedAuction
{
    public string id { get; set; }
    public string auction_name { get; set; }
    public string auction_group_name { get; set; }
    public double open_in_minutes { get; set; }
    public string live_time { get; set; }
    public string stock_price { get; set; }
    public string orginal_price { get; set; }
    public string up_price_percent { get; set; }
    public bool cancelled { get; set; }
    public List<SeedOrg> orgs { get; set; } = new();
}

public class Seed { public List<SeedAuction> auctions { get; set; } = new(); }

public record Offer(string id, string auction_id, string org_id, string org_name, string auction_user_id,
    string auction_user_name, string c_date, string call_price);

public class Auctions
{
    private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
    private readonly Dictionary<string, SeedAuction> auctions;
    private readonly Dictionary<string, List<Offer>> offers = new();
    private readonly DateTime started = DateTime.Now;
    private int lastOfferId;

    public Auctions(string seedFile)
    {
        var seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedFile));
        auctions = seed.auctions.ToDictionary(a => a.id);
        foreach (var a in seed.auctions) offers[a.id] = new List<Offer>();
    }

    public bool Exists(string auctionId) => auctionId != null && auctions.ContainsKey(auctionId);

    private DateTime OpenAt(SeedAuction a) => started.AddMinutes(a.open_in_minutes);
    private DateTime CloseAt(SeedAuction a) => OpenAt(a).AddMinutes(double.Parse(a.live_time, CultureInfo.InvariantCulture));
    private static decimal Number(string text) => decimal.Parse(text, CultureInfo.InvariantCulture);

    // "1" before the opening, "2" open with no offer yet, "10" open with offers, "3" after, "4" cancelled.
    public string Status(string auctionId)
    {
        lock (this)
        {
            var a = auctions[auctionId];
            var now = DateTime.Now;
            if (a.cancelled) return "4";
            if (now < OpenAt(a)) return "1";
            if (now < CloseAt(a)) return offers[auctionId].Count == 0 ? "2" : "10";
            return "3";
        }
    }

    // Time left to the opening (HH:mm:ss) before it, time left to the close (mm:ss) while open.
    public string ServerTime(string auctionId, string status)
    {
        var a = auctions[auctionId];
        if (status == "1")
        {
            var left = OpenAt(a) - DateTime.Now;
            return $"{(int)left.TotalHours:00}:{left.Minutes:00}:{left.Seconds:00}";
        }
        if (status == "2" || status == "10")
        {
            var left = CloseAt(a) - DateTime.Now;
            return $"{(int)left.TotalMinutes:00}:{left.Seconds:00}";
        }
        return "00:00";
    }

    public Dictionary<string, string> Details(string auctionId)
    {
        var a = auctions[auctionId];
        return new Dictionary<string, string>
        {
            ["id"] = a.id,
            ["is_active"] = Status(auctionId),
            ["auction_name"] = a.auction_name,
            ["auction_group_name"] = a.auction_group_name,
            ["auction_open_date"] = OpenAt(a).ToString(DateFormat, CultureInfo.InvariantCulture),
            ["auction_closed_date"] = CloseAt(a).ToString(DateFormat, CultureInfo.InvariantCulture),
            ["stock_price"] = a.stock_price,
            ["orginal_price"] = a.orginal_price,
            ["up_price_percent"] = a.up_price_percent,
            ["live_time"] = a.live_time,
        };
    }

    // Every offer of the auction, highest first.
    public List<Offer> Offers(string auctionId)
    {
        lock (this) return offers[auctionId].OrderByDescending(o => Number(o.call_price)).ToList();
    }

    public List<Offer> LastOffers(string auctionId) => Offers(auctionId).Take(10).ToList();

    // The taking-part companies, each with its highest offer as its price.
    public List<Dictionary<string, string>> Orgs(string auctionId)
    {
        var all = Offers(auctionId);
        return auctions[auctionId].orgs.Select(o => new Dictionary<string, string>
        {
            ["id"] = o.id,
            ["auction_id"] = auctionId,
            ["security_code"] = o.security_code,
            ["org_name"] = o.org_name,
            ["price"] = all.FirstOrDefault(f => f.org_id == o.id)?.call_price ?? "",
            ["c_date"] = started.ToString(DateFormat, CultureInfo.InvariantCulture),
        }).ToList();
    }

    // The bounds that the window shows: lower = highest offer (or the starting price) + 1,
    // upper = lower + starting price × percent / 100 − 2.
    public (decimal lower, decimal upper) Bounds(string auctionId)
    {
        var a = auctions[auctionId];
        var highest = Offers(auctionId).Select(o => Number(o.call_price)).DefaultIfEmpty(Number(a.orginal_price)).First();
        var lower = highest + 1;
        return (lower, lower + Number(a.orginal_price) * Number(a.up_price_percent) / 100 - 2);
    }

    // Takes an offer, or gives the reason it is refused.
    public (bool accepted, string desc) Insert(string auctionId, string orgId, string userId, string callPrice)
    {
        lock (this)
        {
            if (!Exists(auctionId)) return (false, "Дуудлага худалдаа олдсонгүй.");
            var status = Status(auctionId);
            if (status != "2" && status != "10") return (false, "Үнийн санал авах хугацаа биш байна.");
            var org = auctions[auctionId].orgs.FirstOrDefault(o => o.id == orgId);
            var user = org?.users.FirstOrDefault(u => u.id == userId);
            if (user == null) return (false, "Та энэ дуудлага худалдаанд оролцоогүй байна.");
            if (!decimal.TryParse((callPrice ?? "").Replace(",", "").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out var price))
                return (false, "Үнийн саналаа зөв оруулна уу.");
            var (lower, upper) = Bounds(auctionId);
            if (price < lower) return (false, "Үнийн санал БАГА ДҮН-ээс бага байна.");
            if (price > upper) return (false, "Үнийн санал ДЭЭД ДҮН-ээс их байна.");
            offers[auctionId].Add(new Offer((++lastOfferId).ToString(CultureInfo.InvariantCulture), auctionId, org.id, org.org_name,
                user.id, user.name, DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture), price.ToString(CultureInfo.InvariantCulture)));
            return (true, "Үнийн санал амжилттай илгээгдлээ.");
        }
    }
}
