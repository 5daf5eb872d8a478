// Stand-in for the exchange web service and the public QR-chart service that src/NetwokList.cs
// asks. It moves no coins: every reply is computed from the request and from the orders it keeps
// in memory, per UserId. It listens where --urls says. Options: --OrderWindow S, the seconds an
// order waits for its deposit (1800 by default); --SiteActive false, the site check's answer.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using QRCoder;

ExchangeServer.Build(args).Run();

public static class ExchangeServer
{
    /// <summary>Dollar prices of the coins the example offers.</summary>
    static readonly Dictionary<string, decimal> Dollars = new() { ["BTC"] = 60000m, ["ETH"] = 3000m, ["USDT"] = 1m, ["XRP"] = 0.5m, ["LTC"] = 80m, ["XEC"] = 0.00004m, ["SOL"] = 150m, ["DOGE"] = 0.15m, ["BNB"] = 600m, ["TRX"] = 0.12m, ["ATOM"] = 8m, ["XLM"] = 0.1m };
    const decimal LeastDollars = 20m, MostDollars = 50000m;
    static readonly string[] MemoCoins = { "XRP", "EOS", "XLM", "ATOM", "HBAR", "WAX", "CRO", "SCRT" };
    /// <summary>Confirmations each send network needs; any other needs one.</summary>
    static readonly Dictionary<string, int> Confirmations = new() { ["BTC"] = 2, ["ERC20"] = 6, ["TRC20"] = 3, ["BSC"] = 3, ["LTC"] = 4, ["DOGE"] = 5 };

    class Order { public decimal Value; public string Coin, Network, Wallet, Memo, PayoutId = ""; public int Need, Confirms, Proccess = 1; public DateTime Made; }

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
        var app = builder.Build();
        int window = app.Configuration.GetValue("OrderWindow", 1800);
        bool active = app.Configuration.GetValue("SiteActive", true);
        var orders = new Dictionary<string, Dictionary<int, Order>>();
        int last = 0;
        Order Find(IFormCollection form, string key) =>
            orders.TryGetValue(form["UserId"].ToString(), out var mine) && int.TryParse(form[key], out int id) && mine.TryGetValue(id, out var order) ? order : null;

        app.MapPost("/check.php", () => active ? "active" : "inactive");
        app.MapPost("/prices.php", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            if (!Quote(form, out decimal value, out decimal send, out decimal receive)) { return Results.BadRequest("unknown coin or amount"); }
            return Results.Text($"text : {Plain(value * send / receive)}|PMin : {Plain(LeastDollars / send)}|PMax : {Plain(MostDollars / send)}|into : {Plain(send / receive)}|texto : {Plain(value * send)}");
        });
        app.MapPost("/submitorder.php", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            string[] needed = { "UserId", "value", "entercoin", "enternetwork", "returncoin", "returnaddress", "returnnetwork", "returnvalue" };
            if (needed.Any(key => form[key].ToString() == "") || !Quote(form, out decimal value, out decimal send, out _)
                || value < Math.Round(LeastDollars / send, 10) || value > Math.Round(MostDollars / send, 10))
            { return "error : 1"; }
            lock (orders)
            {
                int id = ++last;
                byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(string.Join("|", id, form["UserId"], form["value"], form["entercoin"], form["enternetwork"], form["returnaddress"])));
                var order = new Order
                {
                    Value = value, Coin = form["entercoin"], Network = form["enternetwork"], Made = DateTime.UtcNow,
                    Wallet = Convert.ToHexString(hash)[..40],
                    Memo = MemoCoins.Contains(form["entercoin"].ToString()) ? (BitConverter.ToUInt32(hash, 20) % 1000000000).ToString() : "Null",
                    Need = Confirmations.GetValueOrDefault(form["enternetwork"].ToString(), 1),
                };
                orders.TryAdd(form["UserId"].ToString(), new Dictionary<int, Order>());
                orders[form["UserId"].ToString()][id] = order;
                return $"error : 0|orderid : {id}|wallet : {order.Wallet}|memo : {order.Memo}|networkc : {order.Need}";
            }
        });
        // With no chain here, each poll of a waiting order counts one more confirmation of its
        // deposit; the poll after the last one pays out.
        app.MapPost("/Proccess/Confirm.php", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            lock (orders)
            {
                var order = Find(form, "key");
                if (order == null) { return "confirmTimes : 0|unlockConfirm : 0|proccess : 0|OrderId : "; }
                if (order.Proccess == 3) { }
                else if (order.Confirms >= order.Need) { order.Proccess = 3; order.PayoutId = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("payout|" + order.Wallet))).ToLowerInvariant(); }
                else { order.Confirms++; order.Proccess = order.Confirms >= order.Need ? 2 : 1; }
                return $"confirmTimes : {order.Confirms}|unlockConfirm : {order.Need}|proccess : {order.Proccess}|OrderId : {order.PayoutId}";
            }
        });
        app.MapPost("/checkorder.php", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            lock (orders)
            {
                var order = Find(form, "key");
                if (order == null) { return "NotFound : 1"; }
                int left = window - (int)(DateTime.UtcNow - order.Made).TotalSeconds;
                return $"NotFound : 0|Proccess : {order.Proccess}|Evalue : {Plain(order.Value)}|Ecoin : {order.Coin}|Enetwork : {order.Network}|Ewallet : {order.Wallet}|Ememo : {order.Memo}|ConfirmN : {order.Need}|Confirm : {order.Confirms}|Time : {left}|TextID : {order.PayoutId}";
            }
        });
        app.MapPost("/deledeorder.php", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            lock (orders) { return Find(form, "Key") != null && orders[form["UserId"].ToString()].Remove(int.Parse(form["Key"])) ? "ok" : "notfound"; }
        });
        app.MapGet("/Img/Coin/{file}", (string file) =>
        {
            if (!file.EndsWith(".png") || !Dollars.ContainsKey(file[..^4])) { return Results.NotFound(); }
            return Results.Stream(typeof(ExchangeServer).Assembly.GetManifestResourceStream("blank.png"), "image/png");
        });
        app.MapGet("/chart", (string chs, string chl) =>
        {
            int size = int.Parse(chs.Split('x')[0]);
            using var code = new QRCodeGenerator().CreateQrCode(chl, QRCodeGenerator.ECCLevel.M);
            int modules = code.ModuleMatrix.Count;
            // Pixels per module are the asked width divided by the module count, rounded up, so
            // the image is at least that wide and often wider, where the public chart service
            // answers with the size asked: chs 70x70 with 29 modules gives (70 + 28) / 29 = 3
            // pixels, an 87-pixel image.
            return Results.File(new PngByteQRCode(code).GetGraphic((size + modules - 1) / modules), "image/png");
        });
        return app;
    }

    /// <summary>Reads the amount and the two coins' dollar prices; false for an unknown coin or an amount that is not a number.</summary>
    static bool Quote(IFormCollection form, out decimal value, out decimal send, out decimal receive)
    {
        receive = 0;
        return decimal.TryParse(form["value"], NumberStyles.Float, CultureInfo.InvariantCulture, out value)
            & Dollars.TryGetValue(form["entercoin"].ToString(), out send) & Dollars.TryGetValue(form["returncoin"].ToString(), out receive);
    }

    /// <summary>Plain decimal notation with a '.', at most ten decimals.</summary>
    static string Plain(decimal number) => Math.Round(number, 10).ToString("0.##########", CultureInfo.InvariantCulture);
}
