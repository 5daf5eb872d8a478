/*
 * Drives the home screen through the helpers in Play: each test launches a scene, presses buttons
 * or sets fields through Do, then checks which objects are shown, field text, PlayerPrefs, the
 * clipboard or console output. The Play constructor deletes the prefs file, so each test starts
 * with none stored, while a second Launch in the same test keeps what the first stored; the
 * relaunch tests check persistence that way.
 */
using UnityEngine;
using Xunit;

/// <summary>The jobs of the home screen that need no reply from the exchange service.</summary>
public class ScreenTests : Play
{
    [Fact]
    public void LaunchShowsTheIntroMakesOneUserIdAndOffersTheLastOrder()
    {
        Launch();
        Assert.Equal(20, Application.targetFrameRate);
        Assert.True(Shown("FirstPG"));
        Assert.False(Shown("HaveLastOrder"));
        int userId = PlayerPrefs.GetInt("UserId");
        // The id must fall between 99999999 and 999999998, so it has eight or nine digits.
        Assert.InRange(userId, 99999999, 999999998);
        // A stored order id makes the next launch offer that order, with the id written into the
        // LastOrder text.
        PlayerPrefs.SetInt("orderid", 7);
        Launch();
        // The second launch must reuse the stored id rather than draw a new one.
        Assert.Equal(userId, PlayerPrefs.GetInt("UserId"));
        Assert.True(Shown("HaveLastOrder"));
        Assert.Equal("Last Order : 7", Text("LastOrder"));
    }

    [Fact]
    public void DismissedIntroStaysHiddenOnTheNextLaunch()
    {
        Launch();
        Do("FirstPGClose");
        Assert.False(Shown("FirstPG"));
        Launch();
        Assert.False(Shown("FirstPG"));
    }

    [Fact]
    public void PagesOpenAndCloseAndBackToHomeShowsSlideOne()
    {
        Launch();
        Do("fixedrate"); Assert.True(Shown("fixedreatePG"));
        Do("fixedrateexit"); Assert.False(Shown("fixedreatePG"));
        Do("Menu"); Assert.True(Shown("menu"));
        Do("MenuClose"); Assert.False(Shown("menu"));
        // Setting the slides by hand means BackToHome must hide every other slide itself, not just
        // undo one page change.
        Object("slideone").SetActive(false); Object("slidethree").SetActive(true); Object("slideseven").SetActive(true);
        Do("BackToHome");
        Assert.True(Shown("slideone"));
        Assert.All(new[] { "slidetwo", "slidethree", "slidefor", "slidefive", "slidesix", "slideseven" }, s => Assert.False(Shown(s)));
    }

    [Fact]
    public void PasteFillsTheAddressAndMemoFields()
    {
        Launch();
        // The clipboard is filled outside the scene, so both paste buttons must copy that same
        // value into their fields.
        UniClipboard.SetText("0xPasted");
        Do("copyPast", "copyPastMemo");
        Assert.Equal("0xPasted", Text("inputfild"));
        Assert.Equal("0xPasted", Text("inputMemo"));
    }

    [Theory]
    [InlineData("copyaddress", "Einputfild", "The address was copied")]
    [InlineData("copyMemo", "EinputMemo", "The memo was copied")]
    [InlineData("copytextid", "TextID", "The TextID was copied")]
    [InlineData("fourcopyaddress", "forinput", "The address was copied")]
    [InlineData("fourcopyMemo", "formemotext", "The memo was copied")]
    public void CopyPutsTheTextOnTheClipboardShowsANoticeThenTheTextAgain(string button, string field, string notice)
    {
        Launch();
        // Filling the field first gives the copy known text, which the notice then replaces on
        // screen.
        Do(field + " = kept text", button);
        Assert.Equal("kept text", UniClipboard.GetText());
        Assert.Equal(notice, Text(field));
        // Two seconds is forty frames of 0.05 seconds, after which the field must hold the copied
        // text again.
        Run(2);
        Assert.Equal("kept text", Text(field));
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        Launch();
        // OpenURL shows up as console lines, so output is captured and restored in finally even if
        // a press throws.
        var output = new StringWriter(); var console = Console.Out; Console.SetOut(output);
        try { Do("support", "supporte", "blog", "status", "privacy", "terms"); } finally { Console.SetOut(console); }
        Assert.Equal(new[] {
            "OpenURL https://swapdesk.example/support.php", "OpenURL https://blog.swapdesk.example/support",
            "OpenURL https://blog.swapdesk.example/", "OpenURL https://swapdesk.example/status-page",
            "OpenURL https://swapdesk.example/privacy-policy", "OpenURL https://swapdesk.example/terms-of-use" },
            output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
