using System;
using System.Linq;
using System.Text;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    /// <summary>
    /// Shortens text longer than 30 characters to its first whole words and appends "...".
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class SELLARIO5StringToSubString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Text of 30 characters or fewer is returned unchanged.
            int max = 30;
            string instr = value as string;

            StringBuilder sb = new StringBuilder();
            // Null or empty input skips all branches and returns just "...".
            if (!string.IsNullOrEmpty(instr))
            {
                if (instr.Length > max)
                {
                    // Only single spaces split words; empty entries from repeated spaces are
                    // dropped.
                    string[] words = instr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    // One or two words keep only the first word, however long it is.
                    if (words.Length > 2)
                    {
                        // Exactly three words try the first two, falling back to the first if that
                        // exceeds 30 characters.
                        if (words.Length > 3)
                        {
                            // Exactly four words try three, falling back to two.
                            if (words.Length > 4)
                            {
                                // Five words try four, falling back to three.
                                if (words.Length > 5)
                                {
                                    // Six or more words try five, falling back to four; only one
                                    // step back is taken, so the result can still exceed 30
                                    // characters.
                                    sb.Append(words[0].ToString());
                                    sb.Append(" ");
                                    sb.Append(words[1].ToString());
                                    sb.Append(" ");
                                    sb.Append(words[2].ToString());
                                    sb.Append(" ");
                                    sb.Append(words[3].ToString());
                                    sb.Append(" ");
                                    sb.Append(words[4].ToString());
                                    if (sb.ToString().Length > max)
                                    {
                                        sb.Clear();
                                        sb.Append(words[0].ToString());
                                        sb.Append(" ");
                                        sb.Append(words[1].ToString());
                                        sb.Append(" ");
                                        sb.Append(words[2].ToString());
                                        sb.Append(" ");
                                        sb.Append(words[3].ToString());
                                    }
                                }
                                else
                                {
                                    sb.Append(words[0].ToString());
                                    sb.Append(" ");
                                    sb.Append(words[1].ToString());
                                    sb.Append(" ");
                                    sb.Append(words[2].ToString());
                                    sb.Append(" ");
                                    sb.Append(words[3].ToString());
                                    if (sb.ToString().Length > max)
                                    {
                                        sb.Clear();
                                        sb.Append(words[0].ToString());
                                        sb.Append(" ");
                                        sb.Append(words[1].ToString());
                                        sb.Append(" ");
                                        sb.Append(words[2].ToString());
                                    }
                                }
                            }
                            else
                            {
                                sb.Append(words[0].ToString());
                                sb.Append(" ");
                                sb.Append(words[1].ToString());
                                sb.Append(" ");
                                sb.Append(words[2].ToString());
                                if (sb.ToString().Length > max)
                                {
                                    sb.Clear();
                                    sb.Append(words[0].ToString());
                                    sb.Append(" ");
                                    sb.Append(words[1].ToString());
                                }
                            }
                        }
                        else
                        {
                            sb.Append(words[0].ToString());
                            sb.Append(" ");
                            sb.Append(words[1].ToString());
                            if (sb.ToString().Length > max)
                            {
                                sb.Clear();
                                sb.Append(words[0].ToString());
                            }
                        }
                    }
                    else
                    {
                        sb.Append(words[0].ToString());
                    }
                }
                else
                {
                    return instr;
                }
            }


            // Reached for every shortened result and for empty input.
            sb.Append("...");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the value unchanged, since the dropped words cannot be restored.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
