/// <summary>
/// Wraps text in bracketed color markup, e.g. AttachColor("Hi", "ff0000") gives "[ff0000]Hi[-]";
/// the three helpers pass fixed hex colors.
/// </summary>
public static class StringUtils
{
    public static string AttachColor(string str, string color)
	{
		return string.Format("[{0}]{1}[-]", color, str);
	}
    
    public static string GetColorStringWithYellow(string str)
	{
		return StringUtils.AttachColor(str, "ffcb00");
	}
    
    public static string GetColorStringWithOrange(string str)
	{
		return StringUtils.AttachColor(str, "e54c00");
    }
    
    public static string GetColorStringWithGray(string str)
	{
		return StringUtils.AttachColor(str, "666666");
	}
}
