/*
 * Six content kinds numbered 1 to 6, with NULL = 0 standing for the default value.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public enum HelpDesignerType
    {
        NULL = 0,
        Headline = 1,
        Text = 2,
        RichText = 3,
        Image = 4,
        Hyperlink = 5,
        Code=6
    }
}
