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
        HyperlinkBlock,
        Email,
        NationalCode,
        NationalPhone,
        NationalMobile,
        DocumentFile,
        Category,
        PropertyPredicate,

        /// <summary>
        /// Other names the readers use for the kinds above (SeriesTextBox, SeriesEditHelper,
        /// SeriesEditContainer, MBSv6FormConfigContext); they share the values, so a stored
        /// "TextBox" column is also a Text one.
        /// </summary>
        Text = TextBox,
        TextArea = MultiLineTextBox,
        MultilineText = MultiLineTextBox,
        Integer = IntegerBox,
        Digit = IntegerBox,
        Numeric = DecimalBox,
        Number = DecimalBox,
        Date = DateBox,
        DateTime = TimeBox,
        Password = PasswordBox,
        ButtonText = Button
    }
}
