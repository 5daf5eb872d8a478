using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs that talk to the exchange service, on its stand-in.</summary>
public class ExchangeTests : Play
{
    /// <summary>
    /// Forty hex digits after 0x: the address form that the ETH receive side accepts, and that BTC
    /// refuses.
    /// </summary>
    const string EthWallet = "0xaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";

    /// <summary>Types the address and taps submit; returns the slide's error text.</summary>
    string Submit(string address)
    {
        // Cleared first so that a message left by an earlier submit is not read as this one's.
        Object("slidetwoerror").GetComponent<Text>().text = "";
        Do("inputfild = " + address, "submitwallet");
        return Text("slidetwoerror");
    }

    [Fact]
    public void SiteCheckShowsTheInactivePageOrTheConnectionWarningAndAsksAgain()
    {
        Launch();
        Assert.False(Shown("SiteNotActive"));
        Environment.SetEnvironmentVariable("WWW_SERVER", StartServer("--SiteActive=false"));
        Launch();
        Assert.True(Shown("SiteNotActive"));
        // Nothing answers here, so the site check fails as a network error rather than giving a
        // reply.
        Environment.SetEnvironmentVariable("WWW_SERVER", "http://127.0.0.1:9");
        Launch();
        Assert.True(Shown("InternetError"));
        Environment.SetEnvironmentVariable("WWW_SERVER", Server);
        // With the server restored, the check is asked again within 1.2 seconds, and both pages
        // close.
        Run(1.2);
        Assert.False(Shown("InternetError"));
        Assert.False(Shown("SiteNotActive"));
    }

    [Fact]
    public void QuoteShowsAndRefreshesEveryTenSeconds()
    {
        Launch();
        // 60000 / 3000 = 20 ETH per BTC, so 0.01 BTC gives 0.2 ETH; the limits are 20 / 60000 and
        // 50000 / 60000 BTC, shown to six decimals.
        Assert.Equal("1 BTC ~ 20 ETH", Text("rate"));
        Assert.Equal("0.2", Text("returnvalue"));
        Assert.Equal("Min 0.000333 BTC - Max 0.833333 BTC", Text("MinMax"));
        Do("input = 0.02");
        // At 9.5 seconds the old quote still stands; by 10.2 seconds the refresh has read 0.02 ×
        // 20 = 0.4.
        Run(9.5);
        Assert.Equal("0.2", Text("returnvalue"));
        Run(0.7);
        Assert.Equal("0.4", Text("returnvalue"));
    }

    [Fact]
    public void PickedNetworkShowsItsPanelGoesToBothListsAndReloadsTheQuote()
    {
        Launch();
        Do("selectcoin = SOL", "netwoklist");
        // Only the picked coin's panel stays active; Skip(1) passes over the unused index 0.
        Assert.Equal(new[] { "SOL" }, scene.Send.Network.Skip(1).Where(p => p.activeSelf).Select(p => p.name));
        // Both lists hold the same field objects, so the receive list sees what the send list's
        // tap wrote.
        Assert.Equal("SOL", scene.Receive.enternetwork.text);
        // 150 / 3000 = 0.05 ETH per SOL; later 150 / 1 = 150 USDT per SOL, and USDT's panel names
        // TRC20.
        Assert.Equal("1 SOL ~ 0.05 ETH", Text("rate"));
        Do("selectcoinreturn = USDT", "netwoklistBOTTOM");
        Assert.Equal(new[] { "USDT" }, scene.Receive.Network.Skip(1).Where(p => p.activeSelf).Select(p => p.name));
        Assert.Equal("TRC20", scene.Send.returnnetwork.text);
        Assert.Equal("1 SOL ~ 150 USDT", Text("rate"));
    }

    [Fact]
    public void SliderWaitsForAQuoteChecksTheLimitsThenOpensTheAddressSlide()
    {
        // Built with a single frame, so no quote has come back yet and the slider must refuse.
        scene = Scene.Build(); Engine.Frame(0);
        scene.Do("Slider");
        Assert.Equal("Please wait", Text("error"));
        Run(2);
        // 0.0001 BTC is 6 dollars, under the 20 minimum; 1 BTC is 60000, over the 50000 maximum;
        // 0.01 BTC is 600 and passes.
        Do("input = 0.0001", "Slider");
        Assert.Equal("The minimum is not met", Text("error"));
        Run(2);
        Do("input = 1", "Slider");
        Assert.Equal("The maximum is not met", Text("error"));
        Run(2);
        Do("input = 0.01", "Slider");
        Assert.True(Shown("slidetwo")); Assert.False(Shown("slideone"));
        Assert.Equal("Exchange 0.01 BTC ", Text("inputvalue"));
        Assert.Equal("To 0.2 ETH ", Text("outputvalue"));
        Assert.Equal("Enter ETH Wallet address on ERC20 network", Text("networkside"));
        Assert.NotNull(Object("twicecoin").GetComponent<Image>().sprite);
        Assert.False(Shown("inputMemo"));
        Do("selectcoinreturn = XRP", "netwoklistBOTTOM", "Slider");
        Assert.True(Shown("inputMemo"));
    }

    [Fact]
    public void SubmitChecksTheAddressMemoAndWalletAndShowsTheServiceError()
    {
        Launch();
        Do("Slider");
        Assert.Equal("Please write address", Submit(""));
        Assert.Equal("Please enter true wallet", Submit("0x1234"));
        Do("selectcoinreturn = BTC", "netwoklistBOTTOM", "Slider");
        Assert.Equal("Please enter true wallet", Submit(EthWallet));
        Do("selectcoinreturn = LTC", "netwoklistBOTTOM", "Slider");
        Assert.Equal("Please enter true wallet", Submit("abc" + new string('1', 40)));
        Do("selectcoinreturn = XRP", "netwoklistBOTTOM", "Slider");
        Assert.Equal("Please write memo", Submit("r" + new string('1', 33)));
        // Slider is tapped while the amount is still 0.01, so the client lets it through; the
        // server then gets 100 BTC, 6000000 dollars, and answers error : 1.
        Do("selectcoinreturn = ETH", "netwoklistBOTTOM", "Slider", "input = 100");
        Assert.Equal("", Submit(EthWallet));
        Assert.True(Shown("HaveErrorInSubmit"));
        Assert.False(Shown("slidethree"));
    }

    [Fact]
    public void SubmittedOrderShowsTheDepositWalletWithAQrCodeOrAMemo()
    {
        int id = Order();
        Assert.True(Shown("slidethree")); Assert.False(Shown("slidetwo"));
        Assert.Equal("Last Order : " + id, Text("LastOrder"));
        Assert.True(Text("address").Length >= 20);
        Assert.Equal("Please send 0.01 BTC ", Text("stftext"));
        Assert.False(Shown("memo"));
        Assert.Equal(70, Object("QrImage").GetComponent<Image>().sprite.rect.width);
        Order("selectcoin = XRP", "netwoklist", "input = 100");
        Assert.True(Shown("slidethree"));
        Assert.True(Shown("memo"));
        Assert.Matches("^[0-9]+$", Text("memo"));
    }

    [Fact]
    public void WaitingSlideCountsConfirmationsThenShowsSlideFive()
    {
        // BTC needs two confirmations: the first poll counts one, and the poll about 30 seconds
        // later reaches 2/2.
        int id = Order();
        Do("threeTofor");
        Assert.True(Shown("slidefor"));
        Assert.Equal("Cheking receive 0.01 BTC ", Text("fftext"));
        Assert.Equal("OID " + id, Text("oidtext"));
        Assert.Equal("Confirm 1/2", Text("confirmtext"));
        Run(30.2);
        Assert.True(Shown("slidefive")); Assert.False(Shown("slidefor"));
        Assert.Equal("Confirm 2/2", Text("confirmtext"));
        // A poll that meets a network error does not end the polling.
        Environment.SetEnvironmentVariable("WWW_SERVER", "http://127.0.0.1:9");
        // Forty seconds of failed polls; the first poll after the restore then pays out.
        Run(40);
        Environment.SetEnvironmentVariable("WWW_SERVER", Server);
        Run(30);
        Assert.True(Shown("slidesix"));
    }

    [Fact]
    public void OpeningTheLastOrderShowsNotFoundOrTheWaitingSlideOrExpired()
    {
        Launch();
        Do("ToOrder");
        Assert.True(Shown("slideseven"));
        Order();
        Do("BackToHome", "ToOrder");
        Assert.True(Shown("slidefor"));
        Assert.Equal("Cheking receive 0.01 BTC", Text("fftext"));
        Assert.Equal(64, Object("fnimage").GetComponent<Image>().sprite.texture.width);
        Run(1.1);
        // With an 1800-second window, a second in leaves 1799 or 1798 seconds, shown as 29:59 or
        // 29:58.
        Assert.StartsWith("29:5", Text("timer"));
        // A zero-second window leaves no time, which shows as Expired.
        Environment.SetEnvironmentVariable("WWW_SERVER", StartServer("--OrderWindow=0"));
        Order();
        Do("BackToHome", "ToOrder");
        Assert.Equal("Expired", Text("timer"));
    }

    [Fact]
    public void DeleteAsksThenClearsTheLastOrderOnlyWhenTheServiceSaysOk()
    {
        int id = Order();
        Do("delete");
        Assert.True(Shown("delepepage"));
        Do("nodelete");
        Assert.False(Shown("delepepage"));
        Assert.True(Shown("HaveLastOrder"));
        // The service removes the order and answers ok, so the saved id drops to 0; deleting the
        // restored id again gets notfound, and the page stays.
        Do("delete", "okdelete");
        Assert.False(Shown("HaveLastOrder"));
        Assert.Equal(0, PlayerPrefs.GetInt("orderid"));
        PlayerPrefs.SetInt("orderid", id);
        Launch();
        Do("delete", "okdelete");
        Assert.True(Shown("HaveLastOrder"));
    }
}
