/*
 * Drives the contact scene through Session commands and checks what a user would see: the country
 * list and field labels, the mail that reaches an in-process SMTP server, the marking of fields
 * that fail validation, reset, the phone and browser buttons, keyboard-area messages and the
 * message box. Most tests start a fresh Session from the shared ValidForm script and change one
 * thing. They then inspect scene objects, the lines the player printed, or the server's received
 * mail. Mail tests set the form's SMTP_Port to either a running local server or a just-freed port,
 * so a send either arrives or fails without leaving the machine.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using netDumbster.smtp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The Contact scene, driven through the player; mail goes to a local SMTP server on a free port.
/// </summary>
public class ContactSceneTests
{
    /// <summary>
    /// Colour a failing field's label takes after submit. Assert.Equal compares it with
    /// Color.Equals, so every channel must match the value the scene sets.
    /// </summary>
    static readonly Color ErrorColor = new Color(186f / 255f, 0f, 0f, 1f);

    /// <summary>
    /// Fills every validated field with a value the form accepts and ticks privacy, after opening
    /// the email panel so the fields are active. Each "type" entry must keep the "type Field value"
    /// shape, because ValidValue splits it to read values back by field name.
    /// </summary>
    static readonly string[] ValidForm =
    {
        "tap EmailButton", "type NameField Ada Lovelace", "type AddressField Main Street 5", "type ZipField 12345",
        "type CityField Berlin", "type PhoneField 01234", "type EmailField ada@example.org",
        "type MessageField Hello there", "type CompanyField Raltezo", "toggle PrivacyToggle",
    };

    /// <summary>The Contact scene with its mail settings on this port.</summary>
    static Session Contact(int port)
    {
        var s = new Session("LoadContact");
        // The port is set right after the scene loads, before any submit, so the form's next send
        // goes to it.
        s.Get<EasyContactForm>("ContactForm").SMTP_Port = port;
        return s;
    }

    /// <summary>
    /// Binding to port 0 lets the OS pick a free loopback port, and stopping the listener releases
    /// it. Nothing listens there afterwards, so a send to it fails unless a server is then started
    /// on it, as the success test does.
    /// </summary>
    static int ClosedPort()
    {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Undoes quoted-printable encoding. It first drops soft line breaks ("=" before CRLF), then
    /// turns each "=XX" uppercase hex pair into that char; for example "a=3Db" becomes "a=b". Each
    /// byte maps to one char on its own.
    /// </summary>
    static string Decoded(string quotedPrintable) =>
        Regex.Replace(quotedPrintable.Replace("=\r\n", ""), "=([0-9A-F]{2})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());

    /// <summary>
    /// The dropdown holds one prompt entry plus 234 countries, alphabetical at both ends. Each
    /// country carries a 16-pixel-wide flag whose image name is a lower-case code, such as "de" for
    /// Germany. Required labels end in " *", optional ones don't.
    /// </summary>
    [Fact]
    public void CountryDropdownListsEveryCountryWithItsFlagAndRequiredFieldsAreStarred()
    {
        var s = new Session("LoadContact");
        Dropdown countries = s.Get<Dropdown>("CountryDropdown");
        Assert.Equal(235, countries.options.Count);
        Assert.Equal("Select your country", countries.options[0].text);
        Assert.Equal(new[] { "Afghanistan", "Albania" }, countries.options.Skip(1).Take(2).Select(o => o.text));
        Assert.Equal("Zimbabwe", countries.options.Last().text);
        Assert.All(countries.options.Skip(1), o => Assert.Equal(16, o.image.texture.width));
        Assert.Equal("de", countries.options.First(o => o.text == "Germany").image.name);
        Assert.Equal("Name *", s.Get<Text>("NameFieldLabel").text);
        Assert.Equal("Website", s.Get<Text>("WebsiteFieldLabel").text);
    }

    [Fact]
    public void AValidFormIsMailedAndTheSentScreenShows()
    {
        using SimpleSmtpServer server = SimpleSmtpServer.Start(ClosedPort());
        var s = Contact(server.Configuration.Port).Run(ValidForm);
        // The country is looked up by its text rather than a fixed index, so reordering the list
        // doesn't break the pick.
        int germany = s.Get<Dropdown>("CountryDropdown").options.FindIndex(o => o.text == "Germany");
        s.Run("pick CountryDropdown " + germany, "tap SubmitButton");

        Assert.True(s.On("MessageSentScreen"));
        Assert.False(s.On("SubmitButton") || s.On("ErrorScreen"));
        SmtpMessage mail = Assert.Single(server.ReceivedEmail);
        Assert.Equal("form-inbox@mailhost.example", mail.ToAddresses.Single().Address);
        Assert.Equal("ada@example.org", mail.FromAddress.Address);
        // Trim removes whitespace around the raw header value.
        Assert.Equal("Contact form from UnityApp", mail.Headers["Subject"].Trim());
        // The body is compared after decoding, with any trailing CR/LF collapsed to one newline.
        // This makes field order, labels and line breaks the whole check, including the empty line
        // before Company.
        Assert.Equal("Contact Form: \nName: Ada Lovelace\nStreet and number: Main Street 5\nZIP: 12345\nCity: Berlin\n"
            + "Country: Germany\nPhone: 01234\nE-mail: ada@example.org\nMessage: Hello there\n\nCompany: Raltezo\n",
            Decoded(mail.MessageParts[0].BodyData).TrimEnd('\r', '\n') + "\n");
    }

    [Fact]
    public void AFailedSendShowsTheErrorScreen()
    {
        // No listener is on this port, so a form that passes validation fails at the send and ends
        // on ErrorScreen.
        var s = Contact(ClosedPort()).Run(ValidForm).Run("tap SubmitButton");
        Assert.True(s.On("ErrorScreen"));
        Assert.False(s.On("SubmitButton") || s.On("MessageSentScreen"));

        using SimpleSmtpServer server = SimpleSmtpServer.Start(ClosedPort());
        // With a running server, an address with a double dot still ends on ErrorScreen and
        // nothing arrives. Validation failures never show ErrorScreen, as the next test asserts.
        s = Contact(server.Configuration.Port).Run(ValidForm).Run("type EmailField ada@example..org", "tap SubmitButton");
        Assert.True(s.On("ErrorScreen"));
        Assert.Empty(server.ReceivedEmail);
    }

    [Theory]
    [InlineData("type NameField", "NameFieldLabel")]
    [InlineData("type AddressField Main Street", "AddressFieldLabel")]
    [InlineData("type AddressField", "AddressFieldLabel")]
    [InlineData("type ZipField", "ZipFieldLabel")]
    [InlineData("type CityField Berlin 2", "CityFieldLabel")]
    [InlineData("type CityField", "CityFieldLabel")]
    [InlineData("type PhoneField +49 123", "PhoneFieldLabel")]
    [InlineData("type PhoneField 1234", "PhoneFieldLabel")]
    [InlineData("type EmailField ada.example.org", "EmailFieldLabel")]
    [InlineData("type EmailField ada@example", "EmailFieldLabel")]
    [InlineData("type MessageField", "MessageFieldLabel")]
    [InlineData("type CompanyField", "CompanyFieldLabel")]
    [InlineData("toggle PrivacyToggle", "PrivacyToggleLabel")]
    public void EachFailingRuleMarksItsFieldAndSendsNothing(string breaking, string marked)
    {
        // Each row breaks exactly one rule on top of ValidForm. For example, "Main Street" without
        // a number fails where "Main Street 5" passes, and "1234" fails where "01234" passes. The
        // toggle row switches privacy back off.
        var s = Contact(ClosedPort()).Run(ValidForm).Run(breaking, "tap SubmitButton");
        Assert.Equal(ErrorColor, s.Get<Text>(marked).color);
        // Exactly one Graphic under the canvas carries the error colour, so a broken rule marks
        // only its own label.
        Assert.Equal(1, s.Obj("EmailCanvas").GetComponentsInChildren<Graphic>().Count(g => g.color.Equals(ErrorColor)));
        Assert.False(s.On("ErrorScreen") || s.On("MessageSentScreen"));
        Assert.True(s.On("SubmitButton"));

        // Repairs the broken field, also typing WebsiteField to show it isn't validated. A toggle
        // row is run again to switch privacy back on; a type row retypes the field with its
        // ValidForm value. For example, "type CityField Berlin 2" becomes "type CityField Berlin".
        // The send then fails on the closed port, so ErrorScreen proves validation passed.
        s.Run("type WebsiteField not checked", breaking.StartsWith("toggle") ? breaking : "type " + breaking.Split(' ')[1] + " " + ValidValue(breaking), "tap SubmitButton");
        Assert.True(s.On("ErrorScreen"));
    }

    /// <summary>
    /// Finds the ValidForm entry for the field named in breaking and keeps everything after the
    /// second space, so "type AddressField Main Street 5" gives "Main Street 5". First throws if
    /// the field has no entry.
    /// </summary>
    static string ValidValue(string breaking) => ValidForm.First(c => c.StartsWith("type " + breaking.Split(' ')[1] + " ")).Split(' ', 3)[2];

    [Fact]
    public void ResetClearsTheFormAndRestoresColoursAndTheSubmitButton()
    {
        // Submitting to the closed port ends on the error screen with the submit button hidden;
        // the first reset must bring that button back.
        var s = Contact(ClosedPort()).Run(ValidForm).Run("pick CountryDropdown 5", "tap SubmitButton");
        s.Run("type NameField", "tap ResetButton");
        Assert.True(s.On("SubmitButton"));
        // Submitting the just-reset, empty form marks fields in the error colour, so the second
        // reset has colours to undo as well as values.
        s.Run("tap SubmitButton", "tap ResetButton");
        Assert.All(s.Obj("EmailCanvas").GetComponentsInChildren<InputField>(), f => Assert.Equal("", f.text));
        Assert.False(s.Get<Toggle>("PrivacyToggle").isOn);
        Assert.Equal(0, s.Get<Dropdown>("CountryDropdown").value);
        Assert.Equal("Select your country", s.Get<Text>("Caption").text);
        // Neutral label colour that reset restores.
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f), s.Get<Text>("NameFieldLabel").color);
        Assert.DoesNotContain(s.Obj("EmailCanvas").GetComponentsInChildren<Graphic>(), g => g.color.Equals(ErrorColor));
        Assert.True(s.On("SubmitButton"));
    }

    [Fact]
    public void ContactButtonsShowAndHidePanelsAndDialTheOffices()
    {
        var s = new Session("LoadContact").Run("tap EmailButton", "tap NumbersButton", "tap ShowCountriesButton");
        Assert.True(s.On("EmailCanvas") && s.On("NumbersPanel") && s.On("CountryPopup"));
        // Said returns one line per tap in tap order. HQ, Tech and Cambridge all dial the same
        // number.
        Assert.Equal(new[]
        {
            "Open URL: tel://+440000000001", "Open URL: tel://+440000000001", "Open URL: tel://+440000000002",
            "Open URL: tel://+440000000003", "Open URL: tel://+440000000001", "Open URL: tel://+440000000004",
            "Open URL: tel://+340000000005",
        }, s.Said("tap CallHQButton", "tap CallTechButton", "tap CallTotalButton", "tap CallgarreMexButton",
            "tap CallCambridgeButton", "tap CallAACButton", "tap CallSysaraButton"));
        s.Run("tap CloseEmailButton", "tap CloseNumbersButton", "tap HideCountriesButton");
        Assert.False(s.On("EmailCanvas") || s.On("NumbersPanel") || s.On("CountryPopup"));
    }

    [Fact]
    public void BrowserOpensTheTitledPageClearsItsCacheAndAnswersAPing()
    {
        var s = new Session("LoadContact");
        Assert.Equal(new[] { "Browser: open https://www.raltezo.example/contact titled \"Raltezo\"", "Browser: cache cleared" },
            s.Said("tap OpenBrowserButton", "tap ClearCacheButton"));
        // A "js" command delivers a page message. Only the exact lowercase "ping" is answered,
        // with a log line and a JS alert; "Ping" and "pong" print nothing.
        Assert.Equal(new[] { "Ping message received!", "Browser: run JS alert('pong!')" }, s.Said("js ping"));
        Assert.Empty(s.Said("js Ping", "js pong"));
    }

    [Fact]
    public void NativeKeyboardMessagesSetTheKeyboardArea()
    {
        var s = new Session("LoadContact");
        // The native message carries x|y|width|height, and the call command prints the resulting
        // Rect.
        Assert.Equal(new[] { "NativeEditBoxGlobalListener.KeyboardArea = (x:0.00, y:0.00, width:1080.00, height:600.00)" },
            s.Said("send NativeEditBoxGlobalListener FromNative_KeyboardChange 0|0|1080|600", "call NativeEditBoxGlobalListener.KeyboardArea"));
        // A later message with no argument resets the area to an empty Rect.
        s.Run("send NativeEditBoxGlobalListener FromNative_KeyboardChange 0|0|1080|600", "send NativeEditBoxGlobalListener FromNative_KeyboardChange");
        Assert.Equal(new Rect(0, 0, 0, 0), NativeEditBoxGlobalListener.KeyboardArea);
    }

    [Fact]
    public void MessageBoxShowsItsTextsAndItsButtonRunsTheActionAndClosesIt()
    {
        var s = new Session("LoadContact");
        // Arguments are title, text, whether the OK button shows, and the action the button runs.
        s.Run("call MessageBox.DisplayMessageBox Sent Thanks true ContactUIButtons.call_HQ");
        Assert.Equal(new[] { "Sent", "Thanks" }, s.Obj("MessageBox(Clone)").GetComponentsInChildren<Text>().Select(t => t.text));
        Assert.True(s.On("OKButton"));
        Assert.Equal(new[] { "Open URL: tel://+440000000001" }, s.Said("tap OKButton"));
        // Tapping OK ran call_HQ and removed the clone, so finding it throws.
        Assert.ThrowsAny<Exception>(() => s.Obj("MessageBox(Clone)"));

        s.Run("call MessageBox.DisplayMessageBox Wait Sending false ContactUIButtons.call_HQ");
        // With the flag false the message box shows without an active OK button.
        Assert.False(s.On("OKButton"));
    }
}
