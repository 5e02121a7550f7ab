/// <summary>
/// Plain holder of name, code and iso; the constructor takes them in the order code, iso, name.
/// </summary>
public class Country
{
    public string name;
    public string code;
    public string iso;

    public Country (string c, string i , string n)
    {
        name = n;
        code = c;
        iso = i;
    }

 }
