/*
 * Lists the named extension points that controls can attach to. NULL comes first, so it is the
 * default value and means no slot. MP_ members sit on the main page and PL_ members on a page
 * list. Before_ and After_ pairs surround a region such as List, Edit, Related or Action.
 */
namespace Quarevel.SELLARIO.General.Infrastructure
{
    public enum SeriesExtensibleControl
    {
        /// <summary>
        /// NULL has value zero, so an unset field of this enum means no slot was chosen.
        /// </summary>
        NULL,
        #region Main Page
        MP_Header,
        MP_Menu,
        MP_Navigation,
        MP_Action,
        MP_Footer,
        MP_After_Menu,
        MP_Before_Menu,
        MP_After_Navigation,
        MP_Before_Navigation,
        #endregion

        #region Page List
        PL_Header,
        PL_Menu,
        PL_Footer,
        PL_Before_List,
        PL_After_List,
        PL_List,
        PL_Before_Edit,
        PL_After_Edit,
        PL_Edit,
        PL_Before_Related,
        PL_After_Related,
        PL_Related,
        PL_Before_Action,
        PL_After_Action,
        PL_Action,
        PL_Search,
        PL_TaskBar,
        #endregion

        /// <summary>
        /// A custom control extension, the fallback type of SELLARIOExtensibleObject.ExtensibleControlType.
        /// </summary>
        CustomControl,
    }
}
