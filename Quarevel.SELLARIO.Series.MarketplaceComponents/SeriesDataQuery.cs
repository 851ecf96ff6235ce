using System.Collections.Generic;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Query over the items of the data context of the current frame. Subclasses set the filter and
    /// fill the package before they call the base; the Allow flags say what the user may do with
    /// the results.
    /// </summary>
    public class SeriesDataQuery
    {
        // The matchcode of the last SetFilter; empty when none was set.
        private string _Filter = string.Empty;

        public bool AllowAddChild { get; set; }
        public bool AllowEdit { get; set; }
        public bool AllowSaveAs { get; set; }
        public bool AllowDelete { get; set; }

        /// <summary>
        /// Starts with no rights and no filter.
        /// </summary>
        protected void InitializeQuery()
        {
            AllowAddChild = false;
            AllowEdit = false;
            AllowSaveAs = false;
            AllowDelete = false;
            _Filter = string.Empty;
        }

        protected void SetFilter(string matchcode)
        {
            _Filter = matchcode == null ? string.Empty : matchcode;
        }

        /// <summary>
        /// Loads the current context with the matchcode of the last SetFilter and gives its items;
        /// empty when there is no context.
        /// </summary>
        public virtual List<IMBSBaseObject> Search(string matchcode, IDataQueryPackage dqp)
        {
            List<IMBSBaseObject> result = new List<IMBSBaseObject>();
            IContextMinimal context = SeriesHelper.GetFrameContext() as IContextMinimal;
            if (context == null)
                return result;
            context.Matchcode = _Filter;
            context.Load();
            result.AddRange(context.Items);
            return result;
        }

        /// <summary>
        /// Reloads the current context and gives the items of input as it holds them now (found by
        /// GUID); items it no longer holds are left out.
        /// </summary>
        public virtual List<IMBSBaseObject> Load(List<IMBSBaseObject> input, IDataQueryPackage dqp, bool recursive = true)
        {
            List<IMBSBaseObject> result = new List<IMBSBaseObject>();
            IContextMinimal context = SeriesHelper.GetFrameContext() as IContextMinimal;
            if (context == null || input == null)
                return result;
            context.Load();
            foreach (IMBSBaseObject wanted in input)
            {
                foreach (IMBSBaseObject item in context.Items)
                {
                    if (item.GUID == wanted.GUID)
                    {
                        result.Add(item);
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Selects parentItem in the current context, reloads it and gives the items it then holds.
        /// </summary>
        public virtual List<IMBSBaseObject> SearchRelated(IMBSBaseObject parentItem, IDataQueryPackage dqp, string filterparameterset = "BrowserRelation")
        {
            List<IMBSBaseObject> result = new List<IMBSBaseObject>();
            IContextMinimal context = SeriesHelper.GetFrameContext() as IContextMinimal;
            if (context == null)
                return result;
            context.SelectedItem = parentItem;
            context.Load();
            result.AddRange(context.Items);
            return result;
        }
    }
}
