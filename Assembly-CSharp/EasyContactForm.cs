/*
 * Validates a set of inspector-configured form fields and sends their contents as an email over
 * SMTP. Start optionally fills a country dropdown, appends a star to the labels of required fields
 * and records each label's colour, which ResetFieldColors later restores. SubmitContactForm, meant
 * to be called from a button, clears earlier error colouring. Only when SendMail is set does it
 * run CheckContactForm, which tints every invalid required field, and then SendAsMail, which
 * builds the body by field type and activates MessageSentScreen or ErrorScreen. ResetContactForm
 * empties the inputs, resets the dropdown and shows the submit button again. Start must run before
 * any submit or reset, since both read TextColors.
 */
using System.Net;
using System.Net.Mail;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;

public class EasyContactForm : MonoBehaviour
{
    /// <summary>
    /// SubmitButton is optional, and every use is null-checked: it is hidden after a send attempt
    /// and shown again by ResetContactForm.
    /// </summary>
    [Header("FormFields")]
    public GameObject SubmitButton;
    /// <summary>
    /// TextColors is indexed in parallel with this array. Within one FieldType, the mail body keeps
    /// this array's order.
    /// </summary>
    public FormItem[] FormFields;

    [Header ("Success and Error Messages")]
    public GameObject MessageSentScreen; //drag a screen to this!   (will be set to active on successful mail delivery)
    public GameObject ErrorScreen; //drag a error screen to this! (will be set to active on unsuccessful mail delivery)

    [Header ("Validation")]
    public Color ErrorColor = new Color(186f / 255f, 0f, 0f, 1f);
    /// <summary>
    /// When true, Start appends " *" to the label of every required field, and GetValuesByFieldType
    /// strips that suffix again before the text goes into the mail.
    /// </summary>
    public bool MarkRequiredFields = true;

    /// <summary>
    /// This is only read while InitCountryList builds the options: when true, each country gets its
    /// flag sprite, and a country whose flag texture isn't found gets no option.
    /// </summary>
    public bool ShowCountryFlags = true;
    /// <summary>
    /// CountryDropdown is optional: when it is null, no country list is built, the mail body has no
    /// Country line and ResetContactForm leaves it alone.
    /// </summary>
    [Header ("Use Country Dropdown?")]
    public Dropdown CountryDropdown;

    [Header ("Send Contact Form as Email")]
    public bool SendMail = false;

    /// <summary>
    /// These are the label colours captured in Start, indexed like FormFields; a field without a
    /// label keeps default(Color) here and is skipped when colours are restored.
    /// </summary>
    private Color[] TextColors;

    /// <summary>
    /// This address is added as the single To recipient of every mail.
    /// </summary>
    [Tooltip ("Contact emails get delivered to this adress.")]
    public string ReceivingEmailAdress = "form-inbox@mailhost.example";

    [Tooltip ("Subject of the sent mail. Use your appname for example.")]
    public string MailSubject = "Contact form from UnityApp ";

    [Header ("SMTP Settings (for gmail, allow external app access!)")]
    [Tooltip ("Server adress of a SMTP server you want to use. Eg. Gmail")]
    public string SMTP_Server = "smtp.gmail.com";
    /// <summary>
    /// Port and SSL go straight to SmtpClient, whose EnableSsl upgrades the plain connection with
    /// STARTTLS, which matches port 587.
    /// </summary>
    public int SMTP_Port = 587;
    public bool SMTP_UseSSL = true;
    [Tooltip ("SMTP Login. For gmail: enable external app access to your gmail account in your Google-Settings here http://www.google.com/settings/security/lesssecureapps")]
    public string SMTP_User = "example@gmail.com";
    // Read from the SMTP_PASSWORD setting of the machine that runs the app and not serialized, so
    // no password is stored in the scene or the build.
    [System.NonSerialized]
    public string SMTP_Password = System.Environment.GetEnvironmentVariable("SMTP_PASSWORD");

//Internal List for country dropdown
    private List<Country> CountryList = new List<Country>();

    /// <summary>
    /// Appends the fixed country table to CountryList in the order written, then adds options to
    /// the dropdown after any options it already has. GetCurrentCountryCode maps dropdown value v
    /// to CountryList[v - 1], which relies on exactly one option standing before the countries.
    /// </summary>
    private void InitCountryList()
    {
        // Arguments are code, iso and name, in that order; the first one is what the flag lookup
        // and GetCurrentCountryCode use.
        CountryList.Add(new Country("AF","4","Afghanistan"));
        CountryList.Add(new Country("AL","8","Albania"));
        CountryList.Add(new Country("DZ","12","Algeria"));
        CountryList.Add(new Country("AS","16","American Samoa"));
        CountryList.Add(new Country("AD","20","Andorra"));
        CountryList.Add(new Country("AO","24","Angola"));
        CountryList.Add(new Country("AI","660","Anguilla"));
        CountryList.Add(new Country("AG","28","Antigua And Barbuda"));
        CountryList.Add(new Country("AR","32","Argentina"));
        CountryList.Add(new Country("AM","51","Armenia"));
        CountryList.Add(new Country("AW","533","Aruba"));
        CountryList.Add(new Country("AU","36","Australia"));
        CountryList.Add(new Country("AT","40","Austria"));
        CountryList.Add(new Country("AZ","31","Azerbaijan"));
        CountryList.Add(new Country("BS","44","Bahamas"));
        CountryList.Add(new Country("BH","48","Bahrain"));
        CountryList.Add(new Country("BD","50","Bangladesh"));
        CountryList.Add(new Country("BB","52","Barbados"));
        CountryList.Add(new Country("BY","112","Belarus"));
        CountryList.Add(new Country("BE","56","Belgium"));
        CountryList.Add(new Country("BZ","84","Belize"));
        CountryList.Add(new Country("BJ","204","Benin"));
        CountryList.Add(new Country("BM","60","Bermuda"));
        CountryList.Add(new Country("BT","64","Bhutan"));
        CountryList.Add(new Country("BO","68","Bolivia"));
        CountryList.Add(new Country("BA","70","Bosnia And Herzegovina"));
        CountryList.Add(new Country("BW","72","Botswana"));
        CountryList.Add(new Country("BV","74","Bouvet Island"));
        CountryList.Add(new Country("BR","76","Brazil"));
        CountryList.Add(new Country("IO","86","British Indian Ocean Territory"));
        CountryList.Add(new Country("BN","96","Brunei Darussalam"));
        CountryList.Add(new Country("BG","100","Bulgaria"));
        CountryList.Add(new Country("BF","854","Burkina Faso"));
        CountryList.Add(new Country("BI","108","Burundi"));
        CountryList.Add(new Country("KH","116","Cambodia"));
        CountryList.Add(new Country("CM","120","Cameroon"));
        CountryList.Add(new Country("CA","124","Canada"));
        CountryList.Add(new Country("CV","132","Cape Verde"));
        CountryList.Add(new Country("KY","136","Cayman Islands"));
        CountryList.Add(new Country("CF","140","Central African Republic"));
        CountryList.Add(new Country("TD","148","Chad"));
        CountryList.Add(new Country("CL","152","Chile"));
        CountryList.Add(new Country("CN","156","China"));
        CountryList.Add(new Country("CX","162","Christmas Island"));
        CountryList.Add(new Country("CC","166","Cocos (Keeling) Islands"));
        CountryList.Add(new Country("CO","170","Colombia"));
        CountryList.Add(new Country("KM","174","Comoros"));
        CountryList.Add(new Country("CG","178","Congo"));
        CountryList.Add(new Country("CK","184","Cook Islands"));
        CountryList.Add(new Country("CR","188","Costa Rica"));
        CountryList.Add(new Country("CI","384","Cote D'Ivoire"));
        CountryList.Add(new Country("HR","191","Croatia"));
        CountryList.Add(new Country("CU","192","Cuba"));
        CountryList.Add(new Country("CY","196","Cyprus"));
        CountryList.Add(new Country("CZ","203","Czech Republic"));
        CountryList.Add(new Country("DK","208","Denmark"));
        CountryList.Add(new Country("DJ","262","Djibouti"));
        CountryList.Add(new Country("DM","212","Dominica"));
        CountryList.Add(new Country("DO","214","Dominican Republic"));
        CountryList.Add(new Country("EC","218","Ecuador"));
        CountryList.Add(new Country("EG","818","Egypt"));
        CountryList.Add(new Country("SV","222","El Salvador"));
        CountryList.Add(new Country("GQ","226","Equatorial Guinea"));
        CountryList.Add(new Country("ER","232","Eritrea"));
        CountryList.Add(new Country("EE","233","Estonia"));
        CountryList.Add(new Country("ET","210","Ethiopia"));
        CountryList.Add(new Country("FK","238","Falkland Islands (Malvinas)"));
        CountryList.Add(new Country("FO","234","Faroe Islands"));
        CountryList.Add(new Country("FJ","242","Fiji"));
        CountryList.Add(new Country("FI","246","Finland"));
        CountryList.Add(new Country("FR","250","France"));
        CountryList.Add(new Country("FX","249","France, Metropolitan"));
        CountryList.Add(new Country("GF","254","French Guiana"));
        CountryList.Add(new Country("PF","258","French Polynesia"));
        CountryList.Add(new Country("TF","260","French Southern Territories"));
        CountryList.Add(new Country("GA","266","Gabon"));
        CountryList.Add(new Country("GM","270","Gambia"));
        CountryList.Add(new Country("GE","268","Georgia"));
        CountryList.Add(new Country("DE","276","Germany"));
        CountryList.Add(new Country("GH","288","Ghana"));
        CountryList.Add(new Country("GI","292","Gibraltar"));
        CountryList.Add(new Country("GR","300","Greece"));
        CountryList.Add(new Country("GL","304","Greenland"));
        CountryList.Add(new Country("GD","308","Grenada"));
        CountryList.Add(new Country("GP","312","Guadeloupe"));
        CountryList.Add(new Country("GU","316","Guam"));
        CountryList.Add(new Country("GT","320","Guatemala"));
        CountryList.Add(new Country("GN","324","Guinea"));
        CountryList.Add(new Country("GW","624","Guinea-Bissau"));
        CountryList.Add(new Country("GY","328","Guyana"));
        CountryList.Add(new Country("HT","332","Haiti"));
        CountryList.Add(new Country("HM","334","Heard Island & Mcdonald Islands"));
        CountryList.Add(new Country("HN","340","Honduras"));
        CountryList.Add(new Country("HK","344","Hong Kong"));
        CountryList.Add(new Country("HU","348","Hungary"));
        CountryList.Add(new Country("IS","352","Iceland"));
        CountryList.Add(new Country("IN","356","India"));
        CountryList.Add(new Country("ID","360","Indonesia"));
        CountryList.Add(new Country("IR","364","Iran"));
        CountryList.Add(new Country("IQ","368","Iraq"));
        CountryList.Add(new Country("IE","372","Ireland"));
        CountryList.Add(new Country("IL","376","Israel"));
        CountryList.Add(new Country("IT","380","Italy"));
        CountryList.Add(new Country("JM","388","Jamaica"));
        CountryList.Add(new Country("JP","392","Japan"));
        CountryList.Add(new Country("JO","400","Jordan"));
        CountryList.Add(new Country("KZ","398","Kazakhstan"));
        CountryList.Add(new Country("KE","404","Kenya"));
        CountryList.Add(new Country("KI","296","Kiribati"));
        CountryList.Add(new Country("KP","408","Korea (North)"));
        CountryList.Add(new Country("KR","410","Republic of Korea (South)"));
        CountryList.Add(new Country("KW","414","Kuwait"));
        CountryList.Add(new Country("KG","417","Kyrgyzstan"));
        CountryList.Add(new Country("LA","418","Lao People's Democratic Republic"));
        CountryList.Add(new Country("LV","428","Latvia"));
        CountryList.Add(new Country("LB","422","Lebanon"));
        CountryList.Add(new Country("LS","426","Lesotho"));
        CountryList.Add(new Country("LR","430","Liberia"));
        CountryList.Add(new Country("LY","434","Libyan Arab Jamahiriya"));
        CountryList.Add(new Country("LI","438","Liechtenstein"));
        CountryList.Add(new Country("LT","440","Lithuania"));
        CountryList.Add(new Country("LU","442","Luxembourg"));
        CountryList.Add(new Country("MO","446","Macau"));
        CountryList.Add(new Country("MK","807","Macedonia"));
        CountryList.Add(new Country("MG","450","Madagascar"));
        CountryList.Add(new Country("MW","454","Malawi"));
        CountryList.Add(new Country("MY","458","Malaysia"));
        CountryList.Add(new Country("MV","462","Maldives"));
        CountryList.Add(new Country("ML","466","Mali"));
        CountryList.Add(new Country("MT","470","Malta"));
        CountryList.Add(new Country("MH","584","Marshall Islands"));
        CountryList.Add(new Country("MQ","474","Martinique"));
        CountryList.Add(new Country("MR","478","Mauritania"));
        CountryList.Add(new Country("MU","480","Mauritius"));
        CountryList.Add(new Country("YT","175","Mayotte"));
        CountryList.Add(new Country("MX","484","Mexico"));
        CountryList.Add(new Country("FM","583","Micronesia"));
        CountryList.Add(new Country("MD","498","Moldova"));
        CountryList.Add(new Country("MC","492","Monaco"));
        CountryList.Add(new Country("MN","496","Mongolia"));
        CountryList.Add(new Country("MS","500","Montserrat"));
        CountryList.Add(new Country("MA","504","Morocco"));
        CountryList.Add(new Country("MZ","508","Mozambique"));
        CountryList.Add(new Country("MM","104","Myanmar"));
        CountryList.Add(new Country("NA","516","Namibia"));
        CountryList.Add(new Country("NR","520","Nauru"));
        CountryList.Add(new Country("NP","524","Nepal"));
        CountryList.Add(new Country("NL","528","Netherlands"));
        CountryList.Add(new Country("AN","530","Netherlands Antilles"));
        CountryList.Add(new Country("NC","540","New Caledonia"));
        CountryList.Add(new Country("NZ","554","New Zealand"));
        CountryList.Add(new Country("NI","558","Nicaragua"));
        CountryList.Add(new Country("NE","562","Niger"));
        CountryList.Add(new Country("NG","566","Nigeria"));
        CountryList.Add(new Country("NU","570","Niue"));
        CountryList.Add(new Country("NF","574","Norfolk Island"));
        CountryList.Add(new Country("MP","580","Northern Mariana Islands"));
        CountryList.Add(new Country("NO","578","Norway"));
        CountryList.Add(new Country("OM","512","Oman"));
        CountryList.Add(new Country("PK","586","Pakistan"));
        CountryList.Add(new Country("PW","585","Palau"));
        CountryList.Add(new Country("PA","591","Panama"));
        CountryList.Add(new Country("PG","598","Papua New Guinea"));
        CountryList.Add(new Country("PY","600","Paraguay"));
        CountryList.Add(new Country("PE","604","Peru"));
        CountryList.Add(new Country("PH","608","Philippines"));
        CountryList.Add(new Country("PN","612","Pitcairn"));
        CountryList.Add(new Country("PL","616","Poland"));
        CountryList.Add(new Country("PT","620","Portugal"));
        CountryList.Add(new Country("PR","630","Puerto Rico"));
        CountryList.Add(new Country("QA","634","Qatar"));
        CountryList.Add(new Country("RE","638","Reunion"));
        CountryList.Add(new Country("RO","642","Romania"));
        CountryList.Add(new Country("RU","643","Russian Federation"));
        CountryList.Add(new Country("RW","646","Rwanda"));
        CountryList.Add(new Country("SH","654","Saint Helena"));
        CountryList.Add(new Country("KN","659","Saint Kitts And Nevis"));
        CountryList.Add(new Country("LC","662","Saint Lucia"));
        CountryList.Add(new Country("PM","666","Saint Pierre And Miquelon"));
        CountryList.Add(new Country("VC","670","Saint Vincent And The Grenadines"));
        CountryList.Add(new Country("WS","882","Samoa"));
        CountryList.Add(new Country("SM","674","San Marino"));
        CountryList.Add(new Country("ST","678","Sao Tome And Principe"));
        CountryList.Add(new Country("SA","682","Saudi Arabia"));
        CountryList.Add(new Country("SN","686","Senegal"));
        CountryList.Add(new Country("SC","690","Seychelles"));
        CountryList.Add(new Country("SL","694","Sierra Leone"));
        CountryList.Add(new Country("SG","702","Singapore"));
        CountryList.Add(new Country("SK","703","Slovakia"));
        CountryList.Add(new Country("SI","705","Slovenia"));
        CountryList.Add(new Country("SB","90","Solomon Islands"));
        CountryList.Add(new Country("SO","706","Somalia"));
        CountryList.Add(new Country("ZA","710","South Africa"));
        CountryList.Add(new Country("ES","724","Spain"));
        CountryList.Add(new Country("LK","144","Sri Lanka"));
        CountryList.Add(new Country("SD","736","Sudan"));
        CountryList.Add(new Country("SR","740","Suriname"));
        CountryList.Add(new Country("SJ","744","Svalbard And Jan Mayen Islands"));
        CountryList.Add(new Country("SZ","748","Swaziland"));
        CountryList.Add(new Country("SE","752","Sweden"));
        CountryList.Add(new Country("CH","756","Switzerland"));
        CountryList.Add(new Country("SY","760","Syria"));
        CountryList.Add(new Country("TW","158","Taiwan"));
        CountryList.Add(new Country("TJ","762","Tajikistan"));
        CountryList.Add(new Country("TZ","834","Tanzania"));
        CountryList.Add(new Country("TH","764","Thailand"));
        CountryList.Add(new Country("TG","768","Togo"));
        CountryList.Add(new Country("TK","772","Tokelau"));
        CountryList.Add(new Country("TO","776","Tonga"));
        CountryList.Add(new Country("TT","780","Trinidad And Tobago"));
        CountryList.Add(new Country("TN","788","Tunisia"));
        CountryList.Add(new Country("TR","792","Turkey"));
        CountryList.Add(new Country("TM","795","Turkmenistan"));
        CountryList.Add(new Country("TC","796","Turks And Caicos Islands"));
        CountryList.Add(new Country("TV","798","Tuvalu"));
        CountryList.Add(new Country("UG","800","Uganda"));
        CountryList.Add(new Country("UA","804","Ukraine"));
        CountryList.Add(new Country("AE","784","United Arab Emirates"));
        CountryList.Add(new Country("GB","826","United Kingdom"));
        CountryList.Add(new Country("US","840","United States"));
        CountryList.Add(new Country("UM","581","United States Minor Outlying Islands"));
        CountryList.Add(new Country("UY","858","Uruguay"));
        CountryList.Add(new Country("UZ","860","Uzbekistan"));
        CountryList.Add(new Country("VU","548","Vanuatu"));
        CountryList.Add(new Country("VA","336","Vatican City State"));
        CountryList.Add(new Country("VE","862","Venezuela"));
        CountryList.Add(new Country("VN","704","Viet Nam"));
        CountryList.Add(new Country("VG","92","Virgin Islands (British)"));
        CountryList.Add(new Country("VI","850","Virgin Islands (US)"));
        CountryList.Add(new Country("WF","876","Wallis And Futuna Islands"));
        CountryList.Add(new Country("EH","732","Western Sahara"));
        CountryList.Add(new Country("YE","887","Yemen"));
        CountryList.Add(new Country("ZM","894","Zambia"));
        CountryList.Add(new Country("ZW","716","Zimbabwe"));

        // Start calls this once. A second call would append the whole table again, both to
        // CountryList and to the dropdown.
        foreach (Country c in CountryList)
        {
            if (ShowCountryFlags)
            {
                // Looks in Resources for a texture named by the lower-cased code, so "DE" loads
                // "CountryFlags/de". A missing asset, or one that isn't a Texture2D, gives null.
                Texture2D flag = Resources.Load("CountryFlags/"+c.code.ToLower () ) as Texture2D;
                if(flag!=null)
                {
                    // The sprite covers the whole texture, with its pivot at the centre (0.5,
                    // 0.5).
                    Sprite sprite = Sprite.Create(flag, new Rect(0, 0,flag.width, flag.height), new Vector2(0.5f, 0.5f));
                    CountryDropdown.options.Add(new Dropdown.OptionData(c.name,sprite));
                }

            } else
            {
                // This adds a text-only option, and here every country in CountryList gets one.
                CountryDropdown.options.Add(new Dropdown.OptionData(c.name));
            }
        }
    }








//Set up form, optionally mark required fields and init country list
	void Start ()
    {
	
        // InitCountryList writes into the dropdown without a null check, so the list is only built
        // when a dropdown is assigned.
        if (CountryDropdown!= null)
            InitCountryList();

        if (MarkRequiredFields)
            MarkRequiredFieldsWithStar();

        // This array is sized to FormFields so that ResetFieldColors can index both with the same
        // i; FormFields must therefore not grow after Start.
        TextColors = new Color[FormFields.Length];

        for (int i = 0; i < FormFields.Length; i++)
        {
            // Fields without a label keep default(Color), transparent black, which
            // ResetFieldColors never applies because it skips the same fields.
            if(FormFields[i].FieldDescription!=null)
                TextColors[i] = FormFields[i].FieldDescription.color;
        }

    }


//add * to required form fields
    private void MarkRequiredFieldsWithStar()
    {
        // Only required fields that have a label are changed.
        foreach (FormItem f in FormFields)
        {
            if(f.IsRequired)
            {
                if(f.FieldDescription!=null)
                {
                    // Any '*' already in the label, wherever it is, prevents the suffix, so a
                    // repeated call doesn't stack stars; "Email" becomes "Email *" once.
                    if (!f.FieldDescription.text.Contains("*"))
                        f.FieldDescription.text += " *";
                }
            }
        }
    }


#region Contact Form

    //The actual method to call the mailer
    public void SubmitContactForm() //call this from your own Button to
    {
        // Red labels from the previous attempt are cleared first, so only the fields that fail
        // this time end up marked.
        ResetFieldColors();
        // The && short-circuits: with SendMail false, CheckContactForm never runs and no field
        // gets marked.
        if (SendMail && CheckContactForm() )
            SendAsMail();
        
    }
#endregion

    /// <summary>
    /// Treats dropdown value 0 as no selection and returns "NONE"; any other value v maps to
    /// CountryList[v - 1]. For example, value 3 gives CountryList[2], whose code "DZ" is returned
    /// upper-cased. CountryDropdown must be assigned. The mail body built in SendAsMail uses the
    /// dropdown caption rather than this code.
    /// </summary>
    private string GetCurrentCountryCode()
    {
        string c = "NONE";
        if(CountryDropdown.value-1 >= 0)
            c = CountryList[CountryDropdown.value - 1].code.ToUpper();
        return c;
    }

    /// <summary>
    /// Restores each label to the colour captured in Start. Only labels are restored; an Image tint
    /// set by MarkFormItemAsInvalid on a field without a label stays.
    /// </summary>
    private void ResetFieldColors()
    {
        for (int i = 0; i < FormFields.Length; i++)
        {
            if (FormFields[i].FieldDescription != null)
                FormFields[i].FieldDescription.color = TextColors[i];
        }
    }

    /// <summary>
    /// A field with a label shows the error on the label. A field without one gets ErrorColor on
    /// the Image component of its FormField, if it has one; otherwise nothing visible changes.
    /// </summary>
    public void MarkFormItemAsInvalid(FormItem f)
    {
        if(f.FieldDescription!=null)
        {
            f.FieldDescription.color = ErrorColor;
        } else
        {
            if (f.FormField.gameObject.GetComponent<Image>())
                f.FormField.gameObject.GetComponent<Image>().color = ErrorColor;
        }
    }

    /// <summary>
    /// Checks every required field according to its FieldType without stopping at the first
    /// failure, so all invalid fields are marked in one pass; it returns false if any of them
    /// failed. Optional fields, and types without a case here such as Website, pass unchecked. Each
    /// case fetches the component that matches its type, InputField or Toggle, so FormField must
    /// carry that component.
    /// </summary>
    private bool CheckContactForm()
    {
        bool worksOut = true;
        foreach (FormItem f in FormFields)
        {
            if (f.IsRequired)
            {
                switch (f.FieldType)
                {
                    case FormItem.SpecialValidation.BoxChecked:
                        if (f.IsRequired)
                        {
                            // BoxChecked needs a Toggle on FormField and passes only when it is
                            // ticked.
                            if (!f.FormField.GetComponent<Toggle>().isOn)
                            {
                                MarkFormItemAsInvalid(f);
                                worksOut = false;
                                Debug.LogWarning("Required Checkbox is not ticked!");
                            }
                        }
                        break;

                    case FormItem.SpecialValidation.NoSpecialValidation:
                        if (f.IsRequired)
                        {
                            // Untyped required fields only need some text; a single space counts.
                            if (f.FormField.GetComponent<InputField>().text.Length == 0)
                            {
                                MarkFormItemAsInvalid(f);
                                worksOut = false;
                            }
                        }
                        break;

                    case FormItem.SpecialValidation.Phone:
                        if (f.IsRequired)
                        {
                            // Passes only with five or more characters that are all digits:
                            // "12345" passes, "1234" is too short, and "+491234" fails on the '+',
                            // as spaces would.
                            if (f.FormField.GetComponent<InputField>().text.Length <= 4 || IsStringANumber(f.FormField.GetComponent<InputField>().text ) == false )
                            {
                                MarkFormItemAsInvalid(f);
                                worksOut = false;
                            }
                        }
                        break;

                    case FormItem.SpecialValidation.eMail:
                        string email = f.FormField.GetComponent<InputField>().text;
                        if (f.IsRequired)
                        {
                            // This is only a presence check: "a@b." passes because it has both '@'
                            // and '.', while "a.b" fails because it has no '@'.
                            if (email.Length == 0 || email.Contains("@") == false || email.Contains(".") == false)
                            {
                                MarkFormItemAsInvalid(f);
                                worksOut = false;
                                Debug.LogWarning("Email is wrong!");
                            }
                        }
                        break;

                    case FormItem.SpecialValidation.Name:
                        string name = f.FormField.GetComponent<InputField>().text;
                        if (f.IsRequired)
                        {
                            // Any non-empty text passes, including whitespace or digits.
                            if (name.Length == 0 )
                            {
                                MarkFormItemAsInvalid(f);
                                worksOut = false;
                                Debug.LogWarning("Please enter a Name!");
                            }
                        }
                        break;

                    case FormItem.SpecialValidation.Message:
                        string message = f.FormField.GetComponent<InputField>().text;
                        if (f.IsRequired)
                        {
                            // Any non-empty text passes.
                            if (message.Length == 0)
                            {
                                MarkFormItemAsInvalid(f);
                                worksOut = false;
                                Debug.LogWarning("Please enter a Message!");
                            }
                        }
                        break;

                    case FormItem.SpecialValidation.Address:
                        string address = f.FormField.GetComponent<InputField>().text;
                        if (f.IsRequired)
                        {
                            // The address must be non-empty and contain at least one digit: "Main
                            // Street 5" passes and "Main Street" fails.
                            if (address.Length == 0 || ContainsStringANumber(address) == false )
                            {
                                MarkFormItemAsInvalid(f);
                                worksOut = false;
                                Debug.LogWarning("Please enter street and number!");
                            }
                        }
                        break;

                    case FormItem.SpecialValidation.ZIP:
                        string zip = f.FormField.GetComponent<InputField>().text;
                        if (f.IsRequired)
                        {
                            // Only presence is checked here; the digits and length of the zip code
                            // are not.
                            if (zip.Length == 0 )
                            {
                                MarkFormItemAsInvalid(f);
                                worksOut = false;
                                Debug.LogWarning("Please enter a valid zip code!");
                            }
                        }
                        break;


                    case FormItem.SpecialValidation.City:
                        string city = f.FormField.GetComponent<InputField>().text;
                        if (f.IsRequired)
                        {
                            // This is the opposite of Address: the city must contain no digit at
                            // all, so "Springfield" passes and "City 2" fails.
                            if (city.Length == 0 || ContainsStringANumber(city) )
                            {
                                MarkFormItemAsInvalid(f);
                                worksOut = false;
                                Debug.LogWarning("Please enter valid City!");
                            }
                        }
                        break;
                }


            }//Is required item

        }//iterate all fields


        // The result is true only when no required field failed, so an empty FormFields array also
        // returns true.
        return worksOut;
    }


    /// <summary>
    /// Returns true when every char is a digit as char.IsDigit defines it, which also accepts
    /// Unicode digits beyond 0-9. An empty string yields true, so callers check the length first.
    /// </summary>
    bool IsStringANumber(string input)
    {
        foreach(char c in input)
        {
            if (!char.IsDigit(c))
                return false;
        }

        return true;
    }

    /// <summary>
    /// Returns true as soon as one digit is found, and false for an empty string.
    /// </summary>
    bool ContainsStringANumber(string input)
    {
        foreach (char c in input)
        {
            if (char.IsDigit(c))
                return true;
        }
        return false;
    }
   


//Remove input, reset Dropdowns and buttons
    public void ResetContactForm() //call this from your own Button to
    {
        // Error colours are cleared first, then each field's input is emptied.
        ResetFieldColors();

        foreach (FormItem f in FormFields)
        {
            // InputField is tried before Toggle; a field with neither keeps its state.
            if ( f.FormField.GetComponent<InputField>())
                f.FormField.GetComponent<InputField>().text = string.Empty;
            else if (f.FormField.GetComponent<Toggle>())
                f.FormField.GetComponent<Toggle>().isOn = false;

            // This sits inside the loop, so it runs once per field, and not at all when FormFields
            // is empty. Value 0 is the one SendAsMail and GetCurrentCountryCode treat as no
            // country.
            if(CountryDropdown !=null)
                CountryDropdown.value = 0;
        }

        // Shows the button again after ShowSentMessage or ShowErrorMessage hid it.
        if (SubmitButton != null)
            SubmitButton.SetActive (true);
    }


//These mthods get all input (if its a text or number) and combine their values
    private string GetValuesByFieldType(FormItem.SpecialValidation type, bool AppendDescription = true)
    {
        // Concatenates, in FormFields order, one line for each field of the requested type that
        // has an InputField, so toggles add nothing. For example, label "ZIP *" with text "12345"
        // yields "ZIP: 12345\n"; when no field matches, the result is an empty string.
        string found = string.Empty;
        foreach(FormItem f in FormFields)
        {
            if(f.FieldType == type)
            {
                if (f.FormField.GetComponent<InputField>())
                {
                    if (AppendDescription)
                    {
                        //if we prefix with description
                        if (f.FieldDescription != null)
                        {
                            // Removes the " *" that MarkRequiredFieldsWithStar added. With
                            // AppendDescription false, or no label, only the raw text and a
                            // newline are added.
                            found = found + f.FieldDescription.text.Replace(" *", string.Empty) + ": ";
                        }
                    }

                    found = found + f.FormField.GetComponent<InputField>().text + "\n"; //just return the input
                }
            }
        }
        return found;
    }





//This method simply translates the form items into a mail message and sends it with the given SMTP settings.
    private void SendAsMail()
    {
        // Builds one message from the form and sends it. An unusable From address or a failed send
        // ends in ShowErrorMessage, and a completed send ends in ShowSentMessage.
        MailMessage mail = new MailMessage();
        string fromMail = string.Empty;

        // If there are several eMail fields, the last one wins. If there are none, fromMail stays
        // empty; MailAddress rejects that value, as it does a malformed one, and ErrorScreen shows.
        foreach (FormItem f in FormFields)
        {
            if (f.FieldType == FormItem.SpecialValidation.eMail)
                fromMail = f.FormField.GetComponent<InputField>().text;
        }

        try
        {
            // The typed address serves as From, as its display name and as ReplyTo, so replies go
            // to the person who filled in the form rather than to SMTP_User.
            mail.From = new MailAddress(fromMail, fromMail);
            mail.ReplyTo = new MailAddress(fromMail); 
        } catch (System.Exception)
        {
            ShowErrorMessage();
            return;
        }
        // Mail goes to the single configured inbox.
        mail.To.Add(ReceivingEmailAdress);
        // The body below includes a Country line only when a dropdown exists and a value other
        // than 0 is chosen, and that line uses the caption the dropdown currently shows.
        mail.Subject = MailSubject ;
        // The body order is fixed here, independent of the order of FormFields. Untyped fields
        // come last, after a blank line.
        mail.Body = "Contact Form: \n" +
            GetValuesByFieldType(FormItem.SpecialValidation.Name) +
            GetValuesByFieldType(FormItem.SpecialValidation.Address) +
            GetValuesByFieldType(FormItem.SpecialValidation.ZIP) +
            GetValuesByFieldType(FormItem.SpecialValidation.City) +
            ((CountryDropdown == null || CountryDropdown.value == 0)?string.Empty : "Country: " + CountryDropdown.captionText.text + "\n") +   
            GetValuesByFieldType(FormItem.SpecialValidation.Phone) + 
            GetValuesByFieldType(FormItem.SpecialValidation.eMail) +
            GetValuesByFieldType(FormItem.SpecialValidation.Message) +
            "\n" + GetValuesByFieldType(FormItem.SpecialValidation.NoSpecialValidation) ;

        // Server, port and SSL flag are read at send time, so changes made before a submit take
        // effect.
        SmtpClient client = new SmtpClient(SMTP_Server);

        client.Port = SMTP_Port;
        // Logs in as SMTP_User with the value of the SMTP_PASSWORD environment variable, which is
        // null when that variable is unset.
        client.Credentials = new NetworkCredential(SMTP_User, SMTP_Password );

        client.EnableSsl = SMTP_UseSSL;

        // This assigns a process-wide callback on the static ServicePointManager, so it also
        // applies to other connections that use it. It accepts a server certificate only when
        // there are no SSL policy errors.
        ServicePointManager.ServerCertificateValidationCallback =
                 delegate (object s, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; };


        bool sent = true;
        try
        {
           // SmtpClient.Send blocks until the server accepts the message or an exception occurs;
           // any exception, such as a rejected login or an unreachable server, sets sent to false.
           client.Send(mail);
        } catch (System.Exception)
        {
            sent = false;
        }
        // Both objects are disposed whether or not sending worked, before the result screen is
        // shown.
        client.Dispose();
        mail.Dispose();

        if (sent)
            ShowSentMessage (); 
        else 
            ShowErrorMessage ();
    }

    private void ShowSentMessage()
    {
        // MessageSentScreen must be assigned. The submit button stays hidden until
        // ResetContactForm shows it again.
        MessageSentScreen.SetActive(true);
        if (SubmitButton != null)
            SubmitButton.SetActive(false);
    }

    private void ShowErrorMessage()
    {
        // ErrorScreen must be assigned. As on success, the submit button stays hidden until
        // ResetContactForm.
        ErrorScreen.SetActive(true);
        if (SubmitButton != null)
            SubmitButton.SetActive(false);
    }
}
