/*
 * Builds and rebuilds one field editor from its dependency properties. Every property change goes
 * through OnEditorChanges. A new EditControlType makes BuildEditor drop the old editor and create
 * a combo box, check box, button or text box. Any other change only reruns ApplySettings on the
 * current editor. Because BuildEditor ends with ApplySettings, the binding paths, title and
 * command may be set before or after EditControlType. Exactly one of ToBindTextBox, _CheckBox,
 * _ComboBox and _button is non-null at a time, and ApplySettings uses that to decide what to bind.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Edit
{
    /// <summary>
    /// One field of an edit form: the Title above an editor chosen by EditControlType. Choices
    /// (combo box kinds, document files, categories, predicates) bind ItemsSourceBinding and
    /// SelectedItemBinding (a choice with only TextBinding becomes an editable combo box bound by
    /// text), a check box binds IsChecked and every text kind binds Text to TextBinding; a Button
    /// runs ButtonEvent as its command, or the routed series command named by SeriesButtonType.
    /// </summary>
    public class SeriesEditControl : SeriesControlBase
    {
        /// <summary>
        /// Parsed once, on the first construction, and shared by all instances.
        /// </summary>
        private static ControlTemplate _template;

        /// <summary>
        /// All properties but Editor report to OnEditorChanges; their defaults fire no callback,
        /// which is why the constructor calls BuildEditor itself.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(SeriesEditControl), new UIPropertyMetadata(string.Empty, OnEditorChanges));
        public static readonly DependencyProperty TextBindingProperty =
            DependencyProperty.Register("TextBinding", typeof(string), typeof(SeriesEditControl), new UIPropertyMetadata(string.Empty, OnEditorChanges));
        public static readonly DependencyProperty ItemsSourceBindingProperty =
            DependencyProperty.Register("ItemsSourceBinding", typeof(string), typeof(SeriesEditControl), new UIPropertyMetadata(string.Empty, OnEditorChanges));
        public static readonly DependencyProperty SelectedItemBindingProperty =
            DependencyProperty.Register("SelectedItemBinding", typeof(string), typeof(SeriesEditControl), new UIPropertyMetadata(string.Empty, OnEditorChanges));
        public static readonly DependencyProperty EditControlTypeProperty =
            DependencyProperty.Register("EditControlType", typeof(TextControlTypeENUM), typeof(SeriesEditControl), new UIPropertyMetadata(TextControlTypeENUM.None, OnEditorChanges));
        public static readonly DependencyProperty ButtonEventProperty =
            DependencyProperty.Register("ButtonEvent", typeof(string), typeof(SeriesEditControl), new UIPropertyMetadata(string.Empty, OnEditorChanges));
        public static readonly DependencyProperty SeriesButtonTypeProperty =
            DependencyProperty.Register("SeriesButtonType", typeof(SeriesButtonTypeENUM), typeof(SeriesEditControl), new UIPropertyMetadata(SeriesButtonTypeENUM.None, OnEditorChanges));
        /// <summary>
        /// Set only by BuildEditor through SetValue; the CLR wrapper has no setter, though the
        /// property is registered as an ordinary dependency property.
        /// </summary>
        public static readonly DependencyProperty EditorProperty =
            DependencyProperty.Register("Editor", typeof(Control), typeof(SeriesEditControl), new UIPropertyMetadata(null));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string TextBinding
        {
            get { return (string)GetValue(TextBindingProperty); }
            set { SetValue(TextBindingProperty, value); }
        }

        public string ItemsSourceBinding
        {
            get { return (string)GetValue(ItemsSourceBindingProperty); }
            set { SetValue(ItemsSourceBindingProperty, value); }
        }

        public string SelectedItemBinding
        {
            get { return (string)GetValue(SelectedItemBindingProperty); }
            set { SetValue(SelectedItemBindingProperty, value); }
        }

        public TextControlTypeENUM EditControlType
        {
            get { return (TextControlTypeENUM)GetValue(EditControlTypeProperty); }
            set { SetValue(EditControlTypeProperty, value); }
        }

        public string ButtonEvent
        {
            get { return (string)GetValue(ButtonEventProperty); }
            set { SetValue(ButtonEventProperty, value); }
        }

        public SeriesButtonTypeENUM SeriesButtonType
        {
            get { return (SeriesButtonTypeENUM)GetValue(SeriesButtonTypeProperty); }
            set { SetValue(SeriesButtonTypeProperty, value); }
        }

        /// <summary>
        /// The editor built for EditControlType; the template shows it below the title.
        /// </summary>
        public Control Editor
        {
            get { return (Control)GetValue(EditorProperty); }
        }

        /// <summary>
        /// Content type of the documents a DocumentFile field offers.
        /// </summary>
        public Guid? ContentTypeGUID { get; set; }

        /// <summary>
        /// The text editor of the text kinds, null for the other kinds.
        /// </summary>
        public SeriesTextBox ToBindTextBox { get; private set; }

        /// <summary>
        /// The check box of the CheckBox kind, null for the other kinds.
        /// </summary>
        public SeriesCheckBox _CheckBox { get; private set; }

        /// <summary>
        /// The combo box of the choice kinds, null for the other kinds.
        /// </summary>
        public SeriesComboBox _ComboBox { get; private set; }

        /// <summary>
        /// Unlike the other three editors, this one is not exposed; ApplySettings gives it the
        /// Title and either ButtonEvent or a routed command.
        /// </summary>
        private SeriesButton _button;

        public SeriesEditControl()
        {
            // The triggers in the template hide the title row for Button and CheckBox because
            // ApplySettings puts Title on those editors as their own caption.
            if (_template == null)
            {
                _template = SeriesControlTemplates.Build("edit:SeriesEditControl",
                    "<StackPanel Margin='0,2,0,4'>" +
                    "<TextBlock x:Name='title' Text='{TemplateBinding Title}' Foreground='{TemplateBinding Foreground}' />" +
                    "<ContentPresenter Content='{TemplateBinding Editor}' />" +
                    "</StackPanel>" +
                    "<ControlTemplate.Triggers>" +
                    "<Trigger Property='EditControlType' Value='Button'><Setter TargetName='title' Property='Visibility' Value='Collapsed' /></Trigger>" +
                    "<Trigger Property='EditControlType' Value='CheckBox'><Setter TargetName='title' Property='Visibility' Value='Collapsed' /></Trigger>" +
                    "</ControlTemplate.Triggers>");
            }
            Template = _template;
            // With the default kind None, this first builds a read-write text box through the
            // default branch; setting EditControlType later replaces it.
            BuildEditor();
        }

        private static void OnEditorChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SeriesEditControl edit = d as SeriesEditControl;
            if (edit != null)
            {
                // Only the kind decides which editor exists; the other properties just feed the
                // existing one.
                if (e.Property == EditControlTypeProperty)
                {
                    edit.BuildEditor();
                }
                else
                {
                    edit.ApplySettings();
                }
            }
        }

        /// <summary>
        /// Creates the editor of the current EditControlType and hands the settings to it.
        /// </summary>
        private void BuildEditor()
        {
            // Cleared first so that a reference left from the previous kind cannot survive the
            // rebuild and receive settings in ApplySettings.
            ToBindTextBox = null;
            _CheckBox = null;
            _ComboBox = null;
            _button = null;
            Control editor;

            // This method makes no difference between the six choice kinds: each gets a plain
            // combo box, and what it offers comes from the bindings.
            switch (EditControlType)
            {
                case TextControlTypeENUM.ComboBox:
                case TextControlTypeENUM.ItemsComboBox:
                case TextControlTypeENUM.OptionsList:
                case TextControlTypeENUM.DocumentFile:
                case TextControlTypeENUM.Category:
                case TextControlTypeENUM.PropertyPredicate:
                    _ComboBox = new SeriesComboBox();
                    editor = _ComboBox;
                    break;

                case TextControlTypeENUM.CheckBox:
                    _CheckBox = new SeriesCheckBox();
                    editor = _CheckBox;
                    break;

                case TextControlTypeENUM.Button:
                    _button = new SeriesButton();
                    editor = _button;
                    break;

                default:
                    ToBindTextBox = new SeriesTextBox();
                    ToBindTextBox.TextControlType = EditControlType;
                    // Display-only kinds get a read-only text box; every other kind, None
                    // included, stays editable, and the kind itself is passed on through
                    // TextControlType.
                    ToBindTextBox.IsReadOnly = EditControlType == TextControlTypeENUM.TextBlock
                        || EditControlType == TextControlTypeENUM.RichTextBlock
                        || EditControlType == TextControlTypeENUM.HyperlinkBlock;
                    editor = ToBindTextBox;
                    break;
            }

            // Swaps what the template's ContentPresenter shows below the title; the previous
            // editor leaves the visual tree.
            SetValue(EditorProperty, editor);
            ApplySettings();
        }

        /// <summary>
        /// Binds the editor to the paths and gives it the title and the button command.
        /// </summary>
        private void ApplySettings()
        {
            if (_ComboBox != null)
            {
                if (!string.IsNullOrEmpty(ItemsSourceBinding))
                {
                    SeriesBinding.BindingPropertyThis(_ComboBox, ItemsControl.ItemsSourceProperty, ItemsSourceBinding);
                }
                // Example: ItemsSourceBinding "Countries" with SelectedItemBinding "Country" binds
                // both; with SelectedItemBinding empty and TextBinding "Country", the combo box
                // becomes editable and binds its Text instead.
                if (!string.IsNullOrEmpty(SelectedItemBinding))
                {
                    SeriesBinding.BindingPropertyThis(_ComboBox, Selector.SelectedItemProperty, SelectedItemBinding);
                }
                else if (!string.IsNullOrEmpty(TextBinding))
                {
                    // A choice described by a single value binding edits that value as text.
                    _ComboBox.IsEditable = true;
                    SeriesBinding.BindingPropertyThis(_ComboBox, ComboBox.TextProperty, TextBinding);
                }
            }

            if (_CheckBox != null)
            {
                // The check box carries the Title as its own content; TextBinding is bound to
                // IsChecked, so its path should lead to a boolean value.
                _CheckBox.Content = Title;
                if (!string.IsNullOrEmpty(TextBinding))
                {
                    SeriesBinding.BindingPropertyThis(_CheckBox, ToggleButton.IsCheckedProperty, TextBinding);
                }
            }

            if (_button != null)
            {
                _button.Title = Title;
                // ButtonEvent takes precedence over SeriesButtonType: a non-empty one becomes
                // SeriesButtonCommand, which SeriesButtonBase hands to the global worker on click.
                if (!string.IsNullOrEmpty(ButtonEvent))
                {
                    _button.SeriesButtonCommand = ButtonEvent;
                }
                else
                {
                    // SeriesButtonType names one of the routed SeriesCommands, e.g. Save.
                    FieldInfo command = typeof(SeriesCommands).GetField(SeriesButtonType.ToString(), BindingFlags.Public | BindingFlags.Static);
                    // GetField returns null when SeriesCommands has no public static field of that
                    // name, and Command then stays unchanged; a field that is not an ICommand
                    // gives null through the as cast, and Command is set to null.
                    if (command != null)
                    {
                        _button.Command = command.GetValue(null) as ICommand;
                    }
                }
            }

            // Unlike the other editors, the text box is not bound here: the path is handed to its
            // TextBinding property, even when empty.
            if (ToBindTextBox != null)
            {
                ToBindTextBox.TextBinding = TextBinding;
            }
        }
    }
}
