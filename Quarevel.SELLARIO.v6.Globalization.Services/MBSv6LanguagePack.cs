using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Globalization.Services
{
    /// <summary>
    /// The label texts of all languages, as stored in the globalization database.
    /// </summary>
    public class MBSv6LanguagePack
    {
        private List<MBSv6Label> _Labels = new List<MBSv6Label>();
        public List<MBSv6Label> Labels
        {
            get { return _Labels; }
        }

        /// <summary>
        /// Reads every label text; an empty pack (logged) when the database cannot be read.
        /// </summary>
        public static MBSv6LanguagePack Load()
        {
            MBSv6LanguagePack pack = new MBSv6LanguagePack();
            try
            {
                using (sellario6globalizationEntities context = SELLARIOGlobalizationContext.GetContext())
                {
                    if (context != null)
                    {
                        pack._Labels = context.tblLabel
                            .Select(query => new MBSv6Label { LabelID = query.LabelID, Language = query.Language, Label = query.Label })
                            .ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Language pack not loaded: " + ex.Message);
            }
            return pack;
        }
    }
}
