/*
 * A label with an ID, its current LanguageLabel text, English and German texts, and a flag that
 * turns translation on or off.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesLanguageLabel
    {
        Boolean IsTranslationOn { get; set; }
        String LabelID { get; set; }
        String LanguageLabel { get; set; }
        String LabelEN { get; set; }
        String LabelDE { get; set; }
    }
}
