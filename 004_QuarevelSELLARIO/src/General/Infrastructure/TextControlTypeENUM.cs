namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Input control kinds a field can be shown with; None is 0 and the default.
    /// </summary>
    public enum TextControlTypeENUM
    {
        None,
        TextBox,
        MultiLineTextBox,
        RichTextBox,
        RichTextBlock,
        DateBox,
        TimeBox,
        DateRangeBox,
        IntegerBox,
        DecimalBox,
        MoneyBox,
        PeopleBox,
        PasswordBox,
        ComboBox,
        Button,
        CheckBox,
        TextBlock,
        ItemsComboBox,
        OptionsList,
        RatingBox,
        PriorityBox,
        HyperlinkBox,
        HyperlinkBlock
    }
}
