/// <summary>
/// Key names for the fields of an A/B test record.
/// </summary>
public class CloudABTestKeys
{
    public static string isActive = "isActive";
    public static string id = "id";
    public static string variant = "variant";
    public static string dimension = "dimension";
}
