/*
 * Drives a coin-swap screen through seven slides. It polls quotes for the chosen pair, checks the
 * amount and payout address, submits an order, then shows the deposit details and polls the
 * order's confirmation status until the server reports a payout. Most form replies are split on
 * ';' and read from their first part as 'key : value|' pairs through GetDataValue. Each flow runs
 * as a pair of coroutines: one builds the request, and the other waits for it and updates the UI.
 * Several of these coroutines restart themselves to poll. A random user id and the last order id
 * persist in PlayerPrefs, so a later run can reopen the order through OrderIdPage.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Inspector fields hold the UI objects. Other NetwokList components on top, bottom, networkup and
/// networkbottom exchange their network Text labels with this one when a network is picked.
/// </summary>
public class NetwokList : MonoBehaviour
{
    /// <summary>
    /// Network holds per-coin network pickers, matched by GameObject name against the selected
    /// coin. The loops read indices 1 to 63, so the array needs at least 64 entries.
    /// </summary>
    public GameObject[] Network; public GameObject top, bottom;
    public Slider slider, slidertwo, sliderthree;
    /// <summary>
    /// enternetwork and returnnetwork are labels that get reassigned to the active picker's child
    /// Text. Min, Max and ReturnValue are parsed from the latest quote reply, and Slider checks the
    /// amount against Min and Max.
    /// </summary>
    public Text selectcoin, selectcoinreturn, input, returncoin,enternetwork, returnnetwork, returnvalue, MinMax; private float Min, Max, ReturnValue; public Text rate, error;
    /// <summary>
    /// Snapshot of the pair, amount and networks. It is taken after each quote and again in Slider
    /// and senddata, and the initial values stand until the first quote arrives.
    /// </summary>
    private string ecoin= "BTC", evalue= "0.01", enetwork= "BTC", rcoin= "ETH", rvalue= "...", rnetwork= "ERC20";
    public GameObject ecaptionImage,rcaptionImage,slideone,slidetwo,slidethree,slidefor,slidefive,slidesix,slideseven, FirstPG, delepepage, menu;
    public Image QrImage; public GameObject InternetError, fixedreatePG, SiteNotActive;
    public GameObject networkup,networkbottom;
    /// <summary>
    /// items is shared by every reply handler, and each handler re-splits its own reply into it
    /// once its request completes. amountdollar keeps at most 10 characters of the 'texto : '
    /// value.
    /// </summary>
    private string[] items; private string amountdollar;
    public Text inputvalue,outputvalue,inputcoin,outputcoin,networkside;
    public GameObject firstcoin,twicecoin,inputfild,inputMemo,Einputfild,EinputMemo,TextID,Tike; private string inputfilder;
    public GameObject slidetwoerror,slidertwoG,sendtata, LastOrder;
    /// <summary>
    /// submited is 1 while a wallet submission is in progress and 0 otherwise. It blocks repeated
    /// submit taps, and every failure path sets it back to 0.
    /// </summary>
    private int submited; private string returnmemo,returnaddress;
    public GameObject address,memo,stftext,stntext,stimage,HaveLastOrder,HaveErrorInSubmit;
    /// <summary>
    /// Deposit address and memo from the server for the current order. The memo can be the literal
    /// text Null, which the slides treat as no memo.
    /// </summary>
    private string eaddress,ememo;
    /// <summary>
    /// networkc comes from the order reply and becomes the target count shown as 'Confirm
    /// 0/networkc' on slide four.
    /// </summary>
    public GameObject fftext,fntext,fnimage,forinput,formemotext,confirmtext,oidtext; private string orderid,networkc;
    public GameObject timer;
    /// <summary>
    /// Rewritten on every tick of Timer.
    /// </summary>
    private string remainingTime; private int seconds, minutes;
    void Start()
    {
        Screen.fullScreen = true;
        // vSync is switched off so the 20 fps target can take effect.
        QualitySettings.vSyncCount = 0; Application.targetFrameRate = 20;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // WaitForSeconds runs on scaled time, so every delay and poll interval here depends on
        // this scale of 1.
        Time.timeScale = 1f;
        // 'First' reads 0 when it was never stored, so the intro page appears until FirstPGClose
        // writes 1.
        if (PlayerPrefs.GetInt("First")==0) { FirstPG.SetActive(true); }
        rate.GetComponent<Text>().text = string.Empty;returnvalue.GetComponent<Text>().text = "...";MinMax.GetComponent<Text>().text = string.Empty; 
        // An order id above 0 means an order was placed and not deleted, and it enables the
        // last-order shortcut.
        if (PlayerPrefs.GetInt("orderid") > 0) { HaveLastOrder.SetActive(true); LastOrder.GetComponent<Text>().text = "Last Order : " + PlayerPrefs.GetInt("orderid"); }
        // The id is generated once and then reused. NewUserId never returns 0, so a stored id is
        // never replaced.
        if (PlayerPrefs.GetInt("UserId")==0) { PlayerPrefs.SetInt("UserId", NewUserId()); }
        // The 10-second quote loop and the one-time site check run side by side.
        StartCoroutine(CoinPriceStart());
        StartCoroutine(CheckSite());
    }
    /// <summary>
    /// Turns 4 random bytes into a uint and takes it mod 900000000, giving 0..899999999. Adding
    /// 99999999 gives 99999999..999999998, which fits in an int. For example, 1000000000 mod
    /// 900000000 = 100000000, which becomes 199999999.
    /// </summary>
    int NewUserId()
    {
        byte[] bytes = new byte[4];
        using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider()) { rng.GetBytes(bytes); }
        return 99999999 + (int)(System.BitConverter.ToUInt32(bytes, 0) % 900000000u);
    }
    IEnumerator CheckSite()
    {
        // Waits one frame before building the request.
        yield return false;
        WWWForm form = new WWWForm();
        form.AddField("UserId", PlayerPrefs.GetInt("UserId"));
        WWW w = new WWW("https://swapdesk.example/check.php", form);
        StartCoroutine(CheckSiteReturn(w));
    }
    public void fixedrate() { fixedreatePG.SetActive(true); }
    public void fixedrateexit() { fixedreatePG.SetActive(false); }
    IEnumerator CheckSiteReturn(WWW w)
    {
        // Waits for the post to finish.
        yield return w;
        if (w.error == null)
        {
            InternetError.SetActive(false);
            // Only a reply of exactly 'active' hides the not-active panel. Once a request
            // succeeds, no further checks run.
            if (w.text == "active") { SiteNotActive.SetActive(false); } else { SiteNotActive.SetActive(true); }
        }
        else { InternetError.SetActive(true); yield return new WaitForSeconds(1f); StartCoroutine(CheckSite()); }
    }
    /// <summary>
    /// Persists the first-run flag so Start skips the intro page from then on.
    /// </summary>
    public void FirstPGClose() { PlayerPrefs.SetInt("First", 1); FirstPG.SetActive(false); }
    /// <summary>
    /// Called after the entering coin changes. It shows only the picker named after the selected
    /// coin and points enternetwork here and on networkbottom's component at that picker's label.
    /// It takes returnnetwork from bottom's component, then fetches a fresh quote. If no picker
    /// matches, enternetwork keeps its previous label.
    /// </summary>
    public void netwoklist()
    {
        // Clearing the message here lets Slider's final branch, which needs an empty error text,
        // pass straight away.
        error.GetComponent<Text>().text = string.Empty;
        for (int i = 1; i < 64; i++)
        {
            if(Network[i].name!= selectcoin.text) { Network[i].SetActive(false); }
            else { Network[i].SetActive(true); enternetwork =Network[i].GetComponentInChildren <Text>(); networkbottom.GetComponent<NetwokList>().enternetwork = Network[i].GetComponentInChildren<Text>();returnnetwork = bottom.GetComponent<NetwokList>().returnnetwork; }
        }
        StartCoroutine(CoinPrice());
    }
    /// <summary>
    /// Mirror of netwoklist for the receiving coin. It sets returnnetwork here and on networkup,
    /// and takes enternetwork from top.
    /// </summary>
    public void netwoklistBOTTOM()
    {
        error.GetComponent<Text>().text = string.Empty;
        for (int i = 1; i < 64; i++)
        {
            if (Network[i].name != selectcoinreturn.text) { Network[i].SetActive(false); }
            else { Network[i].SetActive(true); returnnetwork = Network[i].GetComponentInChildren<Text>(); networkup.GetComponent<NetwokList>().returnnetwork = Network[i].GetComponentInChildren<Text>(); enternetwork = top.GetComponent<NetwokList>().enternetwork; }
        }
        StartCoroutine(CoinPrice());
    }
    /// <summary>
    /// Builds a quote request from the current UI texts, so it always reflects the latest amount,
    /// coins and networks.
    /// </summary>
    IEnumerator CoinPriceStart()
    {
        WWWForm form = new WWWForm();
        form.AddField("value", input.GetComponent<Text>().text);
        form.AddField("entercoin", selectcoin.GetComponent<Text>().text);
        form.AddField("enternetwork", enternetwork.GetComponent<Text>().text);
        form.AddField("returncoin", returncoin.GetComponent<Text>().text);
        form.AddField("returnnetwork", returnnetwork.GetComponent<Text>().text);
        WWW w = new WWW("https://swapdesk.example/prices.php", form);
        // Waits a frame, then hands the pending request to the reply coroutine.
        yield return false;
        StartCoroutine(CoinPriceReturnStart(w));
    }
    IEnumerator CoinPriceReturnStart(WWW w)
    {
        yield return w;
        // Only the first ';' part is read.
        items = w.text.Split(';');
        if (w.error == null)
        {
            // Each value is cut to at most 10 characters (8 for the bounds and rate) before
            // parsing. For example, '1234.56789012' becomes '1234.56789'.
            ReturnValue = float.Parse(GetDataValue(items[0], "text : ").Substring(0, GetDataValue(items[0], "text : ").Length> 10? 10 : GetDataValue(items[0], "text : ").Length));
            Min = float.Parse(GetDataValue(items[0], "PMin : ").Substring(0,GetDataValue(items[0], "PMin : ").Length > 8? 8 :GetDataValue(items[0], "PMin : ").Length));
            Max = float.Parse(GetDataValue(items[0], "PMax : ").Substring(0,GetDataValue(items[0], "PMax : ").Length > 8? 8 :GetDataValue(items[0], "PMax : ").Length));
            // The rate line reads '1 <coin> ~ <into value> <return coin>', and the output box
            // shows the same 10-character text value that ReturnValue was parsed from.
            rate.GetComponent<Text>().text = "1 " +selectcoin.GetComponent<Text>().text +
            " ~ " + GetDataValue(items[0], "into : ").Substring(0,GetDataValue(items[0], "into : ").Length> 8? 8 :GetDataValue(items[0], "into : ").Length)+
            " "+returncoin.GetComponent<Text>().text;returnvalue.GetComponent<Text>().text = GetDataValue(items[0], "text : ").Substring(0, GetDataValue(items[0], "text : ").Length > 10 ? 10 : GetDataValue(items[0], "text : ").Length);
            MinMax.GetComponent<Text>().text = "Min " + GetDataValue(items[0], "PMin : ").Substring(0, GetDataValue(items[0], "PMin : ").Length > 8 ? 8 : GetDataValue(items[0], "PMin : ").Length) + 
                " " + selectcoin.GetComponent<Text>().text+ " - Max " + GetDataValue(items[0], "PMax : ").Substring(0, GetDataValue(items[0], "PMax : ").Length > 8 ? 8 : GetDataValue(items[0], "PMax : ").Length)
                 + " " + selectcoin.GetComponent<Text>().text;
            // Here rvalue is ReturnValue formatted as a float, whereas CoinPriceReturn stores the
            // displayed text.
            ecoin = selectcoin.GetComponent<Text>().text; evalue= input.GetComponent<Text>().text; enetwork = enternetwork.GetComponent<Text>().text; rcoin = returncoin.GetComponent<Text>().text; rvalue = ReturnValue.ToString(); rnetwork = returnnetwork.GetComponent<Text>().text;
        }
        // This line runs whether or not the request failed, so the loop restarts 10 seconds after
        // each reply.
        yield return new WaitForSeconds(10);StartCoroutine(CoinPriceStart());
    }
    /// <summary>
    /// One-shot quote after a network change, and it does not restart itself. Blanking the rate
    /// first makes Slider answer 'Please wait' until the reply lands. The Start loop keeps running
    /// alongside and writes the same labels.
    /// </summary>
    IEnumerator CoinPrice()
    {
        rate.GetComponent<Text>().text = string.Empty; returnvalue.GetComponent<Text>().text = "...";MinMax.GetComponent<Text>().text = string.Empty; 
        WWWForm form = new WWWForm();
        form.AddField("value",input.GetComponent<Text>().text);
        form.AddField("entercoin", selectcoin.GetComponent<Text>().text);
        form.AddField("enternetwork", enternetwork.GetComponent<Text>().text);
        form.AddField("returncoin", returncoin.GetComponent<Text>().text);
        form.AddField("returnnetwork", returnnetwork.GetComponent<Text>().text);
        WWW w = new WWW("https://swapdesk.example/prices.php", form);
        yield return false;
        StartCoroutine(CoinPriceReturn(w));
    }
    IEnumerator CoinPriceReturn(WWW w)
    {
        yield return w;
        items = w.text.Split(';');
        if (w.error == null)
        {
            amountdollar = GetDataValue(items[0], "texto : ").Substring(0, GetDataValue(items[0], "texto : ").Length> 10? 10 : GetDataValue(items[0], "texto : ").Length);
            // Same parsing as CoinPriceReturnStart. amountdollar is set only in this handler.
            ReturnValue= float.Parse(GetDataValue(items[0], "text : ").Substring(0, GetDataValue(items[0], "text : ").Length> 10? 10 : GetDataValue(items[0], "text : ").Length));
            Min = float.Parse(GetDataValue(items[0], "PMin : ").Substring(0, GetDataValue(items[0], "PMin : ").Length> 8? 8 : GetDataValue(items[0], "PMin : ").Length));
            Max = float.Parse(GetDataValue(items[0], "PMax : ").Substring(0,GetDataValue(items[0], "PMax : ").Length> 8? 8 : GetDataValue(items[0], "PMax : ").Length));
            rate.GetComponent<Text>().text = "1 " + selectcoin.GetComponent<Text>().text + 
                " ~ " + GetDataValue(items[0], "into : ").Substring(0, GetDataValue(items[0], "into : ").Length > 8 ? 8 : GetDataValue(items[0], "into : ").Length) +
                " " + returncoin.GetComponent<Text>().text; returnvalue.GetComponent<Text>().text = GetDataValue(items[0], "text : ").Substring(0, GetDataValue(items[0], "text : ").Length > 10 ? 10 : GetDataValue(items[0], "text : ").Length);
            MinMax.GetComponent<Text>().text = "Min " + GetDataValue(items[0], "PMin : ").Substring(0, GetDataValue(items[0], "PMin : ").Length > 8 ? 8 : GetDataValue(items[0], "PMin : ").Length) + 
                " " + selectcoin.GetComponent<Text>().text + " - Max " + GetDataValue(items[0], "PMax : ").Substring(0, GetDataValue(items[0], "PMax : ").Length > 8 ? 8 : GetDataValue(items[0], "PMax : ").Length) 
                + " " + selectcoin.GetComponent<Text>().text;
            // rvalue is copied from the truncated text in the output box.
            ecoin = selectcoin.GetComponent<Text>().text; evalue = input.GetComponent<Text>().text; enetwork = enternetwork.GetComponent<Text>().text; rcoin = returncoin.GetComponent<Text>().text; rvalue = returnvalue.GetComponent<Text>().text; rnetwork = returnnetwork.GetComponent<Text>().text;
        }
    }  
     public void Slider()
    {
        // Takes a fresh snapshot, so the summary and checks use what the UI shows right now.
        ecoin = selectcoin.GetComponent<Text>().text;evalue = input.GetComponent<Text>().text;enetwork = enternetwork.GetComponent<Text>().text;rcoin = returncoin.GetComponent<Text>().text;rvalue = returnvalue.GetComponent<Text>().text;rnetwork = returnnetwork.GetComponent<Text>().text;
        // Reopens the submit guard for the address step that follows.
        submited = 0;
        // Checks run in order: no quote yet; amount not a number or below Min; above Max; then go
        // ahead only if no message is showing and both bounds are positive. With Min 0.01 and Max
        // 2, '0.5' passes, 'abc' gets the minimum message and '3' gets the maximum message. Each
        // message stays for 2 seconds through removerror, and while it shows a valid amount does
        // nothing.
        if (rate.GetComponent<Text>().text == string.Empty) {error.GetComponent<Text>().text = "Please wait";StartCoroutine(removerror());}
        else if (!float.TryParse(evalue, out float amount) || amount < Min) { error.GetComponent<Text>().text = "The minimum is not met";StartCoroutine(removerror()); }
        else if (float.Parse(evalue) > Max) { error.GetComponent<Text>().text = "The maximum is not met";StartCoroutine(removerror()); }
        else if (error.GetComponent<Text>().text == string.Empty && Min > 0 && Max > 0 && float.Parse(evalue) >= Min && float.Parse(evalue) <= Max)
        {
            // Fills the slide-two summary from the snapshot just taken.
            inputvalue.GetComponent<Text>().text = "Exchange " + evalue + " " + ecoin + " "; outputvalue.GetComponent<Text>().text = "To " + rvalue + " " + rcoin + " ";
            firstcoin.GetComponent<Image>().sprite = ecaptionImage.GetComponent<Image>().sprite;
            twicecoin.GetComponent<Image>().sprite = rcaptionImage.GetComponent<Image>().sprite;
            networkside.GetComponent<Text>().text = "Enter " + rcoin + " Wallet address on " + rnetwork + " network";
            // For these receiving coins the memo input appears, and submitwallet then requires a
            // memo or the Tike toggle.
            if (rcoin == "XRP" || rcoin == "EOS" || rcoin == "XLM" || rcoin == "ATOM" || rcoin == "HBAR" || rcoin == "WAX" || rcoin == "CRO" || rcoin == "SCRT") { inputMemo.SetActive(true); }
            else { inputMemo.SetActive(false); }
            // Hides the sending and submit-error panels left from an earlier attempt before slide
            // two opens.
            sendtata.SetActive(false); HaveErrorInSubmit.SetActive(false);
            slidertwoG.SetActive(true); slideone.SetActive(false); slidetwo.SetActive(true);
        }
    }
    /// <summary>
    /// Clears the message 2 seconds later. Overlapping calls each clear at their own time.
    /// </summary>
    IEnumerator removerror()
    {yield return new WaitForSeconds(2); error.GetComponent<Text>().text = string.Empty; }
    /// <summary>
    /// Paste handlers replace the address or memo input with the clipboard text.
    /// </summary>
    public void copyPast() { inputfild.GetComponent<InputField>().text = UniClipboard.GetText(); }
    public void copyPastMemo() { inputMemo.GetComponent<InputField>().text = UniClipboard.GetText(); }
    /// <summary>
    /// Copy handlers put a field's text on the clipboard, then show a 2-second notice in that
    /// field.
    /// </summary>
    public void copyaddress() { UniClipboard.SetText(Einputfild.GetComponent<InputField>().text);StartCoroutine(copiedaddress()); }
    public void copyMemo() { UniClipboard.SetText(EinputMemo.GetComponent<InputField>().text); StartCoroutine(copiedmemo()); }
    public void copytextid() { UniClipboard.SetText(TextID.GetComponent<InputField>().text); StartCoroutine(copiedTextID()); }
    public void fourcopyaddress() { UniClipboard.SetText(forinput.GetComponent<InputField>().text); StartCoroutine(fourcopiedaddress()); }
    public void fourcopyMemo() { UniClipboard.SetText(formemotext.GetComponent<InputField>().text); StartCoroutine(fourcopiedmemo()); }
    /// <summary>
    /// Saves the field text, shows the notice, and puts the saved text back after 2 seconds.
    /// </summary>
    IEnumerator copiedaddress()
    {
        string address = Einputfild.GetComponent<InputField>().text; Einputfild.GetComponent<InputField>().text = "The address was copied";
        yield return new WaitForSeconds(2); Einputfild.GetComponent<InputField>().text = address;
    }
    IEnumerator copiedmemo()
    {
        string memo = EinputMemo.GetComponent<InputField>().text;EinputMemo.GetComponent<InputField>().text = "The memo was copied";
        yield return new WaitForSeconds(2);EinputMemo.GetComponent<InputField>().text = memo;
    }
    IEnumerator copiedTextID()
    {
        string Textid = TextID.GetComponent<InputField>().text; TextID.GetComponent<InputField>().text = "The TextID was copied";
        yield return new WaitForSeconds(2); TextID.GetComponent<InputField>().text = Textid;
    }
    IEnumerator fourcopiedaddress()
    {
        string address = forinput.GetComponent<InputField>().text; forinput.GetComponent<InputField>().text = "The address was copied";
        yield return new WaitForSeconds(2); forinput.GetComponent<InputField>().text = address;
    }
    IEnumerator fourcopiedmemo()
    {
        string memo = formemotext.GetComponent<InputField>().text; formemotext.GetComponent<InputField>().text = "The memo was copied";
        yield return new WaitForSeconds(2); formemotext.GetComponent<InputField>().text = memo;
    }
    /// <summary>
    /// Validates the payout address and memo for the receiving network, then starts senddata. Every
    /// rejection writes a message, reopens the guard and returns.
    /// </summary>
    public void submitwallet()
    {
        // Ignores taps while a submission is already in progress.
        if(submited == 0)
        {
            submited = 1;
            // An empty address skips to the message code below.
            if (inputfild.GetComponent<InputField>().text != string.Empty)
            {
                // A memo is needed only when its input is showing, and the Tike toggle waives it.
                if (inputMemo.activeSelf == false || (inputMemo.GetComponent<InputField>().text != string.Empty || Tike.GetComponent<Toggle>().isOn == true))
                {
                    inputfilder = inputfild.GetComponent<InputField>().text;
                    // These networks all require exactly 42 characters starting with 0x or 0X. In
                    // each check the length test comes first, and || short-circuits, so the prefix
                    // Substring only runs on an address long enough for it.
                    if (rnetwork == "ERC20" || rnetwork == "ETC" || rnetwork == "zkSync Lite(v1)" || rnetwork == "BSC" || rnetwork == "OP" || rnetwork == "Arbitrum One" || rnetwork == "HT" || rnetwork == "MATIC" || rnetwork == "OKT" || rnetwork == "CRONOS" || rnetwork == "KLAY" || rnetwork == "CELO" || rnetwork == "ETHW" || rnetwork == "VET")
                    {if (inputfilder.Length != 42 || (inputfilder.Substring(0, 2) != "0x" && inputfilder.Substring(0, 2) != "0X")){slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return;}}
                    // Length-only checks reject any other length. Networks not named in this list
                    // get no format check at all.
                    if (rnetwork == "ADA"){ if(inputfilder.Length != 104) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; }}
                    if (rnetwork == "ALGO") { if (inputfilder.Length != 58) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; }}
                    if (rnetwork == "APTOS"){ if (inputfilder.Length != 66 || (inputfilder.Substring(0, 2) != "0x" && inputfilder.Substring(0, 2) != "0X")){slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; }}
                    if (rnetwork == "AR") { if (inputfilder.Length != 43) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; }}
                    if (rnetwork == "BCV") { if (inputfilder.Length != 34) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; }}
                    if (rnetwork == "BCH") { if (inputfilder.Length != 43) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; }}
                    // Prefix checks accept only the three casings listed, so a mixed casing such
                    // as 'cOsmos' fails.
                    if (rnetwork == "ATOM"){ if (inputfilder.Length != 45 || (inputfilder.Substring(0, 6) != "Cosmos" && inputfilder.Substring(0, 6) != "cosmos" && inputfilder.Substring(0, 6) != "COSMOS")){ slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; }}
                    if (rnetwork == "AVAX_XCHAIN"){ if (inputfilder.Length != 45 || (inputfilder.Substring(0, 6) != "x-avax" && inputfilder.Substring(0, 6) != "X-avax" && inputfilder.Substring(0, 6) != "X-AVAX")) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "BCHA"){if (inputfilder.Length != 48 || (inputfilder.Substring(0, 5) != "Ecash" && inputfilder.Substring(0, 5) != "ecash" && inputfilder.Substring(0, 5) != "ECASH")){ slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return;}}
                    // Both 'BNB BEP2' and 'BEP2' share the same 42-character 'bnb' rule.
                    if (rnetwork == "BNB BEP2" || rnetwork == "BEP2"){ if (inputfilder.Length != 42 || (inputfilder.Substring(0, 3) != "Bnb" && inputfilder.Substring(0, 3) != "bnb" && inputfilder.Substring(0, 3) != "BNB")) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "BTC") { if (inputfilder.Length != 34) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "CRO"){if (inputfilder.Length != 42 || (inputfilder.Substring(0, 3) != "Cro" && inputfilder.Substring(0, 3) != "cro" && inputfilder.Substring(0, 3) != "CRO")){ slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return;}}
                    if (rnetwork == "DASH") { if (inputfilder.Length != 34) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "DCR") { if (inputfilder.Length != 35) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "DOGE") { if (inputfilder.Length != 34) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "DOT") { if (inputfilder.Length != 47) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "FIL") { if (inputfilder.Length != 41) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "ICP") { if (inputfilder.Length != 64) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "IOTX") { if (inputfilder.Length != 41 || (inputfilder.Substring(0, 2) != "IO" && inputfilder.Substring(0, 2) != "io")) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "KSM") { if (inputfilder.Length != 47) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "LTC"){if (inputfilder.Length != 43 || (inputfilder.Substring(0, 3) != "Ltc" && inputfilder.Substring(0, 3) != "ltc" && inputfilder.Substring(0, 3) != "LTC")){ slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0;return; }}
                    if (rnetwork == "luna"){ if (inputfilder.Length != 44 || (inputfilder.Substring(0, 5) != "Terra" && inputfilder.Substring(0, 5) != "TERRA" && inputfilder.Substring(0, 5) != "terra")){ slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; }}
                    if (rnetwork == "MINA") { if (inputfilder.Length != 55) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "NEAR") { if (inputfilder.Length != 64) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "NEO") { if (inputfilder.Length != 34) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "NEO3") { if (inputfilder.Length != 34) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "OMNI") { if (inputfilder.Length != 34) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "ONE"){ if (inputfilder.Length != 44 || (inputfilder.Substring(0, 3) != "One" && inputfilder.Substring(0, 3) != "ONE" && inputfilder.Substring(0, 3) != "one")){ slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0 ;return;}}
                    if (rnetwork == "QTUM") { if (inputfilder.Length != 34) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "ROSE"){ if (inputfilder.Length != 46 || (inputfilder.Substring(0, 5) != "Oasis" && inputfilder.Substring(0, 5) != "oasis" && inputfilder.Substring(0, 5) != "OASIS")){ slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return;}}
                    if (rnetwork == "RVN"){if (inputfilder.Length != 34){ slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; }}
                    if (rnetwork == "SCRT"){if (inputfilder.Length != 45 || (inputfilder.Substring(0, 6) != "Secret" && inputfilder.Substring(0, 6) != "secret" &&inputfilder.Substring(0, 6) != "SECRET")){ slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0;return;}}
                    if (rnetwork == "SOL"){if (inputfilder.Length != 44){ slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0;return;}}
                    if (rnetwork == "STACKS"){ if (inputfilder.Length != 64) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; }}
                    if (rnetwork == "WAVES") { if (inputfilder.Length != 35) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    // A TRC20 address must be 34 characters and start with t or T.
                    if (rnetwork == "TRC20"){if (inputfilder.Length != 34 || (inputfilder.Substring(0, 1) != "t" && inputfilder.Substring(0, 1) != "T")){ slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0;return;}}
                    if (rnetwork == "XLM") { if (inputfilder.Length != 56) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "XMR") { if (inputfilder.Length != 95) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "XRP") { if (inputfilder.Length != 34) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "XTZ") { if (inputfilder.Length != 36) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "ZEC") { if (inputfilder.Length != 35) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; } }
                    if (rnetwork == "ZEN"){if (inputfilder.Length != 35 || (inputfilder.Substring(0, 1) != "z" && inputfilder.Substring(0, 1) != "Z")){ slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return;}}
                    if (rnetwork == "ZIL"){ if (inputfilder.Length != 42 || (inputfilder.Substring(0, 3) != "Zil" && inputfilder.Substring(0, 3) != "zil" && inputfilder.Substring(0, 3) != "ZIL")) { slidetwoerror.GetComponent<Text>().text = "Please enter true wallet"; submited = 0; return; }}
                    {returnaddress = inputfild.GetComponent<InputField>().text; returnmemo = inputMemo.GetComponent<InputField>().text; slidertwoG.SetActive(false); sendtata.SetActive(true); StartCoroutine(senddata()); }
                    // Returns after starting the send, so the code below runs only when the
                    // address or the memo is missing.
                    return;
                }
            }
            // Reopens the guard, then picks the message: an empty address gets the address prompt,
            // and otherwise the memo rule failed.
            submited = 0;
            if (inputfild.GetComponent<InputField>().text == string.Empty) { slidetwoerror.GetComponent<Text>().text = "Please write address"; }
            else { slidetwoerror.GetComponent<Text>().text = "Please write memo"; }
        }
    }
    /// <summary>
    /// Re-reads every value from the UI rather than trusting the earlier snapshot, so the order
    /// matches what is on screen now.
    /// </summary>
    IEnumerator senddata()
    {
        ecoin = selectcoin.GetComponent<Text>().text; evalue = input.GetComponent<Text>().text; enetwork = enternetwork.GetComponent<Text>().text; rcoin = returncoin.GetComponent<Text>().text; rvalue = returnvalue.GetComponent<Text>().text; rnetwork = returnnetwork.GetComponent<Text>().text;
        returnaddress = inputfild.GetComponent<InputField>().text; returnmemo = inputMemo.GetComponent<InputField>().text;
        // The memo may be empty. Any other empty field puts the address form back and reopens the
        // guard.
        if (evalue != string.Empty && ecoin != string.Empty && enetwork != string.Empty && rcoin != string.Empty && returnaddress != string.Empty && rnetwork != string.Empty && rvalue != string.Empty)
        {
            // Blanks the quote display; the 10-second loop refills it.
            rate.GetComponent<Text>().text = string.Empty; returnvalue.GetComponent<Text>().text = "...";MinMax.GetComponent<Text>().text = string.Empty; 
            WWWForm form = new WWWForm();
            form.AddField("UserId", PlayerPrefs.GetInt("UserId"));
            form.AddField("value", evalue);
            form.AddField("entercoin", ecoin);
            form.AddField("enternetwork", enetwork);
            form.AddField("returncoin", rcoin);
            form.AddField("returnaddress", returnaddress);
            form.AddField("returnmemo", returnmemo);
            form.AddField("returnnetwork", rnetwork);
            form.AddField("returnvalue", rvalue);
            WWW w = new WWW("https://swapdesk.example/submitorder.php", form);
            yield return false;
            // The reply coroutine decides which slide comes next.
            StartCoroutine(senddataReturn(w));
        }
        else { submited = 0; slidertwoG.SetActive(true); sendtata.SetActive(false); }

    }
    /// <summary>
    /// Turns the order reply into the next slide.
    /// </summary>
    IEnumerator senddataReturn(WWW w)
    {
        yield return w;
        items = w.text.Split(';');
        if (w.error == null)
        {
            // 'error : 1' shows the submit-error panel with the guard reopened. Success needs
            // non-empty memo, wallet and orderid values, and anything else gets the same error
            // panel.
            if (GetDataValue(items[0], "error : ") == "1") { submited = 0; sendtata.SetActive(false); slidertwoG.SetActive(false); HaveErrorInSubmit.SetActive(true); }
            else if (GetDataValue(items[0], "memo : ") != string.Empty && GetDataValue(items[0], "wallet : ") != string.Empty && GetDataValue(items[0], "orderid : ") != string.Empty)
            {
                orderid = GetDataValue(items[0], "orderid : ");HaveLastOrder.SetActive(true); LastOrder.GetComponent<Text>().text = "Last Order : " +orderid;
                // The order id must be integer text, because int.Parse throws otherwise. Storing
                // it lets a later run reopen the order.
                PlayerPrefs.SetInt("orderid", int.Parse(orderid));networkc = GetDataValue(items[0], "networkc : ");
                string addresse = GetDataValue(items[0], "wallet : ");
                // The memo box is shown before the QR download when a real memo exists.
                if (GetDataValue(items[0], "memo : ") != "Null" && GetDataValue(items[0], "memo : ") != string.Empty) { memo.SetActive(true); }
                // The QR request encodes the deposit wallet.
                string qrurl = "https://chart.googleapis.com/chart?chs=110x110&cht=qr&chl=" + addresse;
                WWW www = new WWW(qrurl);
                yield return www;
                // Only an order without a memo gets the QR image. It is a 70x70 crop starting at
                // (20,20) of the 110x110 image requested.
                if (GetDataValue(items[0], "memo : ") == "Null" || GetDataValue(items[0], "memo : ") == string.Empty)
                {
                    memo.SetActive(false);
                    if (www.error == null && www.texture)
                    {
                        QrImage.sprite = Sprite.Create(www.texture, new Rect(20, 20, 70, 70), new Vector2(0.5f, 0.5f)); QrImage.SetNativeSize();
                    }
                }
                eaddress = GetDataValue(items[0], "wallet : ");ememo = GetDataValue(items[0], "memo : ");
                // A wallet shorter than 20 characters skips the deposit slide and loads the
                // order's status through OrderIdPage.
                if (eaddress.Length < 20)
                {
                    slidetwo.SetActive(false);StartCoroutine(OrderIdPage());
                }
                else
                {
                    // Fills slide three with the deposit address, memo and amount to send.
                    address.GetComponent<InputField>().text = eaddress;memo.GetComponent<InputField>().text = ememo;
                    stftext.GetComponent<Text>().text = "Please send " + evalue + " " + ecoin + " "; stntext.GetComponent<Text>().text = "to deposit wallet on " + enetwork + " ";
                    stimage.GetComponent<Image>().sprite = ecaptionImage.GetComponent<Image>().sprite;
                    slidetwo.SetActive(false);slidethree.SetActive(true);
                }
            }
            else { submited = 0; sendtata.SetActive(false); slidertwoG.SetActive(false); HaveErrorInSubmit.SetActive(true); }

        }
        else { sendtata.SetActive(false); slidertwoG.SetActive(true); submited = 0; }
    }
    /// <summary>
    /// Moves from the deposit slide to the waiting slide and starts both the countdown and the
    /// status polling.
    /// </summary>
    public void threeTofor()
    {
        fftext.GetComponent<Text>().text = "Cheking receive " + evalue + " " + ecoin + " ";
        fntext.GetComponent<Text>().text = "to deposit wallet on " + enetwork + " ";
        fnimage.GetComponent<Image>().sprite = ecaptionImage.GetComponent<Image>().sprite;
        forinput.GetComponent<InputField>().text = eaddress;
        oidtext.GetComponent<Text>().text = "OID " + orderid;
        confirmtext.GetComponent<Text>().text = "Confirm 0/" + networkc;
        // A memo of 'Null' hides the memo field.
        if (ememo != "Null") { formemotext.GetComponent<InputField>().text = ememo; formemotext.SetActive(true); }
        else { formemotext.SetActive(false); }
        slidethree.SetActive(false); slidefor.SetActive(true);
        // Timer's default 1800 seconds starts the display near 30:00.
        StartCoroutine(Timer());StartCoroutine(confirmrefresh());
     }
    /// <summary>
    /// Polls the order status.
    /// </summary>
    IEnumerator confirmrefresh()
    {
        yield return false;
        // Polling happens only while slide one is hidden, so returning home ends the chain at its
        // next run.
        if (slideone.activeSelf == false)
        {
            // Sends the user id and the stored order id.
            WWWForm form = new WWWForm();form.AddField("UserId", PlayerPrefs.GetInt("UserId"));form.AddField("key", PlayerPrefs.GetInt("orderid"));
            WWW www = new WWW("https://swapdesk.example/Proccess/Confirm.php", form);StartCoroutine(confirmrefreshReturn(www));
        }
    }
    IEnumerator confirmrefreshReturn(WWW w)
    {
        yield return w;
        items = w.text.Split(';');
        if (w.error == null)
        {
            // confirmTimes must be integer text. A count of 0 leaves the 'Confirm 0/n' text as it
            // was.
            if (int.Parse(GetDataValue(items[0], "confirmTimes : ")) > 0)
            {
                confirmtext.GetComponent<Text>().text = "Confirm " +
                    GetDataValue(items[0], "confirmTimes : ") + "/" + GetDataValue(items[0], "unlockConfirm : ");
                // Enough confirmations, or proccess 2, moves to the fifth slide. Proccess 3 then
                // shows the payout id on the sixth.
                if (int.Parse(GetDataValue(items[0], "confirmTimes : ")) >= int.Parse(GetDataValue(items[0], "unlockConfirm : ")) || int.Parse(GetDataValue(items[0], "proccess : ")) == 2)
                { slidefor.SetActive(false); slidefive.SetActive(true); }
                if (int.Parse(GetDataValue(items[0], "proccess : ")) == 3)
                {
                    // On completion the payout id is read from the 'OrderId : ' key.
                    TextID.GetComponent<InputField>().text = GetDataValue(items[0], "OrderId : ");
                    slidefive.SetActive(false); slidesix.SetActive(true);StopCoroutine(confirmrefresh());
                }
            }
        }
        // A network error, or any reply other than proccess 3, schedules another poll 30 seconds
        // later.
        if (w.error != null || int.Parse(GetDataValue(items[0], "proccess : ")) != 3) { yield return new WaitForSeconds(30); StartCoroutine(confirmrefresh()); }
    }
    /// <summary>
    /// Counts down from i seconds. For example, i = 1800 shows 29:59 after the first tick. The
    /// label changes only after the first tick.
    /// </summary>
    IEnumerator Timer(int i = 1800)
    {
        // Ends at 0, which shows 00:00, or once slide four is hidden.
        while (i > 0 && slidefor.activeSelf)
        {
            // Each tick waits 0.99 s, so 1800 ticks take about 1782 s.
            yield return new WaitForSeconds(0.99f);
            i--;
            seconds = i % 60;
            minutes = i / 60;
            remainingTime = string.Format("{0:00}:{1:00}", minutes, seconds);
            timer.GetComponent<Text>().text = remainingTime;
        }
    }
    /// <summary>
    /// Hides slide one first so the confirm polling started from OrderIdPageReturn is allowed to
    /// run.
    /// </summary>
    public void ToOrder()
    {
        slideone.SetActive(false);
        StartCoroutine(OrderIdPage());
    }
    /// <summary>
    /// Waits a frame, then asks for the stored order's status.
    /// </summary>
    IEnumerator OrderIdPage()
    {
        yield return false;
        WWWForm form = new WWWForm();form.AddField("UserId", PlayerPrefs.GetInt("UserId"));form.AddField("key", PlayerPrefs.GetInt("orderid"));
        WWW w = new WWW("https://swapdesk.example/checkorder.php", form);StartCoroutine(OrderIdPageReturn(w));
    }
    IEnumerator OrderIdPageReturn(WWW w)
    {
        yield return w;
         items = w.text.Split(';');
        if (w.error == null)
        {
            // 'NotFound : 1' shows slide seven. Otherwise Proccess 3 shows the payout id, 2 shows
            // slide five, and 1 rebuilds slide four from the reply. This reply uses its own key
            // names, such as 'Proccess' and 'TextID'.
            if (int.Parse(GetDataValue(items[0], "NotFound : ")) == 1) { slideseven.SetActive(true); }
            else if (int.Parse(GetDataValue(items[0], "Proccess : ")) == 3)
            {
                TextID.GetComponent<InputField>().text = GetDataValue(items[0], "TextID : ");
                 slidesix.SetActive(true);
            }
            else if (int.Parse(GetDataValue(items[0], "Proccess : ")) == 2) { slidefive.SetActive(true); }
            else if (int.Parse(GetDataValue(items[0], "Proccess : ")) == 1)
            {
                // As on the deposit slide, 'Null' or an empty memo hides the memo box.
                if (GetDataValue(items[0], "Ememo : ") != "Null" && GetDataValue(items[0], "Ememo : ") != string.Empty) { memo.SetActive(true); }
                else { memo.SetActive(false); }
                eaddress = GetDataValue(items[0], "Ewallet : ");ememo = GetDataValue(items[0], "Ememo : ");
                // This local evalue hides the field of the same name, so the stored snapshot is
                // left unchanged.
                string evalue = GetDataValue(items[0], "Evalue : ");
                string Ecoin = GetDataValue(items[0], "Ecoin : ");
                string Enetwork = GetDataValue(items[0], "Enetwork : ");
                string ConfirmN = GetDataValue(items[0], "ConfirmN : ");
                string Confirm = GetDataValue(items[0], "Confirm : ");
                fftext.GetComponent<Text>().text = "Cheking receive " + evalue + " " + Ecoin;
                fntext.GetComponent<Text>().text = "to deposit wallet on " + Enetwork;
                // The coin icon is fetched by coin code.
                string iconurl = "https://swapdesk.example/Img/Coin/" + Ecoin + ".png";
                WWW www = new WWW(iconurl);
                yield return www;
                // The crop takes at most 64x64 px of the coin icon. A failed download keeps the old
                // icon.
                if (www.error == null && www.texture) { fnimage.GetComponent<Image>().sprite = Sprite.Create(www.texture, new Rect(0.00f, 0.00f, Mathf.Min(63.99f, www.texture.width), Mathf.Min(63.99f, www.texture.height)), new Vector2(0.5f, 0.5f)); }
                forinput.GetComponent<InputField>().text = eaddress;
                // The order id comes from PlayerPrefs rather than the orderid field, which is
                // empty after a restart.
                oidtext.GetComponent<Text>().text = "OID " + PlayerPrefs.GetInt("orderid");
                confirmtext.GetComponent<Text>().text = "Confirm " + Confirm + "/" + ConfirmN;
                if (ememo != "Null") { formemotext.GetComponent<InputField>().text = ememo; formemotext.SetActive(true); }
                else { formemotext.SetActive(false); }
                slidefor.SetActive(true);
                // Time is the remaining seconds. A positive value resumes polling and the
                // countdown from there, so 600 shows 09:59 after the first tick. Otherwise the
                // label reads Expired and no polling starts.
                if (int.Parse(GetDataValue(items[0], "Time : ")) > 0)
                { StartCoroutine(confirmrefresh());StartCoroutine(Timer(int.Parse(GetDataValue(items[0], "Time : ")))); }
                else { StopCoroutine(Timer()); timer.GetComponent<Text>().text = "Expired"; }
            }
        }
    }
    /// <summary>
    /// Hides slides two to seven and shows slide one. This also ends the confirm polling at its
    /// next run and stops Timer, since slide four is hidden.
    /// </summary>
    public void BackToHome()
    {
        slidetwo.SetActive(false);
        slidethree.SetActive(false);slidefor.SetActive(false);slidefive.SetActive(false);slidesix.SetActive(false);slideseven.SetActive(false);
        slideone.SetActive(true);
    }
    public void delete() { delepepage.SetActive(true); }
    /// <summary>
    /// The UI returns home right away, but the stored order is cleared only when the server
    /// answers.
    /// </summary>
    public void okdelete() { StartCoroutine(DeleteRun()); delepepage.SetActive(false); slidefor.SetActive(false); slideone.SetActive(true); }
    /// <summary>
    /// Waits a frame, then asks the server to delete the stored order.
    /// </summary>
    IEnumerator DeleteRun()
    {
        yield return false;
        WWWForm form = new WWWForm();form.AddField("UserId", PlayerPrefs.GetInt("UserId"));form.AddField("Key", PlayerPrefs.GetInt("orderid"));
        WWW www = new WWW("https://swapdesk.example/deledeorder.php", form);StartCoroutine(DeleteRunReturn(www));
    }
    IEnumerator DeleteRunReturn(WWW w)
    {
        yield return w;
        if(w.error == null)
        {
            // Only a reply of exactly 'ok' forgets the order and hides the last-order shortcut.
            if (w.text == "ok") { PlayerPrefs.SetInt("orderid", 0); HaveLastOrder.SetActive(false); }
        }
    }
    public void nodelete() { delepepage.SetActive(false); }
    /// <summary>
    /// These handlers open a fixed web page in the system browser.
    /// </summary>
    public void support() { Application.OpenURL("https://swapdesk.example/support.php"); }
    public void Menu() { menu.SetActive(true); }
    public void MenuClose() { menu.SetActive(false); }
    public void supporte() { Application.OpenURL("https://blog.swapdesk.example/support"); }
    public void blog() { Application.OpenURL("https://blog.swapdesk.example/"); }
    public void status() { Application.OpenURL("https://swapdesk.example/status-page"); }
    public void privacy() {Application.OpenURL("https://swapdesk.example/privacy-policy");}
    public void terms(){Application.OpenURL("https://swapdesk.example/terms-of-use");}
    /// <summary>
    /// Closes the app.
    /// </summary>
    public void exitapp() { Application.Quit(); }
    /// <summary>
    /// Returns the text after the first occurrence of index, up to the next '|' or the end. For
    /// example, 'text : 0.52|PMin : 0.01|' with 'PMin : ' gives '0.01'.
    /// </summary>
    string GetDataValue(string data, string index)
    {
        // If index is absent, IndexOf gives -1, so the value starts index.Length − 1 characters
        // into data. For 'PMin : ', that is from position 6.
        string value = data.Substring(data.IndexOf(index) + index.Length);
        // The last pair may have no '|', in which case the value runs to the end.
        if (value.Contains("|")) { value = value.Remove(value.IndexOf("|")); }
        return value;
    }
}
