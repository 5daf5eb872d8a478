/*
 * Checks the coin, wallet and waiting-slide paths by placing orders through the Play helpers and
 * running game time forward.
 */
using Xunit;

/// <summary>Slips in src/NetwokList.cs that gave wrong results.</summary>
public class SlipTests : Play
{
    [Fact]
    public void CountdownWritesTimesThatFallOnAWholeMinute()
    {
        // ETH's network needs six confirmations, so the waiting slide outlasts the minute.
        Order("selectcoin = ETH", "netwoklist");
        Do("threeTofor");
        // Run(60.5) steps 1210 frames of 0.05 seconds, putting the countdown just past a whole
        // minute.
        Run(60.5);
        Assert.Equal("29:00", Text("timer"));
    }

    [Fact]
    public void BchaWalletNeedsTheEcashPrefixAndFortyEightCharacters()
    {
        Launch();
        Do("selectcoinreturn = XEC", "netwoklistBOTTOM", "Slider");
        foreach (string wrong in new[] { "ecash", new string('q', 48) })
        {
            Do("inputfild = " + wrong, "submitwallet");
            Assert.Equal("Please enter true wallet", Text("slidetwoerror"));
        }
        // Six characters of prefix plus 42 give the 48 characters needed; either part alone fails.
        Do("inputfild = ecash:" + new string('q', 42), "submitwallet");
        Assert.True(Shown("slidethree"));
    }

    [Fact]
    public void WaitingScreenShowsThePayoutOnceThePaidReplyComes()
    {
        Order();
        Do("threeTofor");
        Run(60.5);
        Assert.True(Shown("slidesix")); Assert.False(Shown("slidefive"));
        Assert.Matches("^[0-9a-f]{64}$", Text("TextID"));
    }
}
