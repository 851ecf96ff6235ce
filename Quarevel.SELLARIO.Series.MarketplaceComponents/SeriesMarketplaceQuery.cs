/*
 * Data query for marketplace objects that pins every search, load and related search to the
 * current mandant and to instance records. It does this by writing its filter into the query
 * package before handing off to the base query. FillPermissions turns the user's direct
 * permissions into the query's allow flags.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplaceQuery : SeriesDataQuery
    {
        public SeriesMarketplaceQuery()
        {
            InitializeQuery();
        }


        #region "Hooks"

        public override List<IMBSBaseObject> Search(String matchcode, IDataQueryPackage dqp)
        {
            IContextMinimal context = SeriesHelper.GetFrameContext() as IContextMinimal;
            // Applies the matchcode filter, then requests the complete filter parameter set for
            // this search.
            SetFilter(matchcode);
            dqp.FilterParameterSetKey = MBSv6FilterParameterSetKeyEnum.Complete;
            // Overwrites any Where the caller put in the package; the Mandant placeholder and the
            // numeric instance type value are part of the string.
            dqp.Where = "Mandant=[Mandant] & InstanceType=" + (int)MBSv6InstanceTypeEnum.Instance;

            return base.Search(matchcode, dqp);
        }

        public override List<IMBSBaseObject> Load(List<IMBSBaseObject> input, IDataQueryPackage dqp, bool recursive = true)
        {
            IContextMinimal context = SeriesHelper.GetFrameContext() as IContextMinimal;
            dqp.Where = "Mandant=[Mandant] & InstanceType=" + (int)MBSv6InstanceTypeEnum.Instance;

            return base.Load(input, dqp, recursive);
        }

        public override List<IMBSBaseObject> SearchRelated(IMBSBaseObject parentItem, IDataQueryPackage dqp, string filterparameterset = "BrowserRelation")
        {
            IContextMinimal context = SeriesHelper.GetFrameContext() as IContextMinimal;
            dqp.Where = "Mandant=[Mandant] & InstanceType=" + (int)MBSv6InstanceTypeEnum.Instance;
            return base.SearchRelated(parentItem, dqp, filterparameterset);
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Only switches flags on, never off, so flags set before the call stay set; repeated
        /// permissions are harmless. Permissions are compared as long values against the backbone
        /// permission enum, and other permissions are ignored. The same query object is returned
        /// for chaining.
        /// </summary>
        public static SeriesMarketplaceQuery FillPermissions(SeriesMarketplaceQuery query)
        {
            foreach (DTODirectPermission rights in GlobalSecurityConfiguration.Instance.DirectUserPermissions)
            {
                switch ((long)rights.Permission)
                {
                    case (long)SeriesBackbonePermissionsEnum.AddChild:
                        query.AllowAddChild = true;
                        break;
                    case (long)SeriesBackbonePermissionsEnum.Edit:
                        query.AllowEdit = true;
                        break;
                    case (long)SeriesBackbonePermissionsEnum.SaveAs:
                        query.AllowSaveAs = true;
                        break;
                    case (long)SeriesBackbonePermissionsEnum.Delete:
                        query.AllowDelete = true;
                        break;
                }
            }
            return query;
        }

        #endregion


    }
}
