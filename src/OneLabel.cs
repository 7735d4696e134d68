/// <summary>
/// Pairs a text string with a tag string, both initially empty.
/// </summary>
public class OneLabel
{
    public string Text = string.Empty;
    public string Tag = string.Empty;
}
