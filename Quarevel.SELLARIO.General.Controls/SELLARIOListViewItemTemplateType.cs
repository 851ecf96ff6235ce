/*
 * Lists the template kinds for list view items; values are implicit and numbered from zero in
 * declaration order, so inserting or reordering members changes them.
 */
namespace Quarevel.SELLARIO.General.Controls
{
    public enum SELLARIOListViewItemTemplateType
    {
        /// <summary>
        /// Default is zero, the value of an unset field of this type.
        /// </summary>
        Default,
        Project,
        Milestone,
        WorkItem,
        TestCase,
        TestStep,
        MilestoneRelated,
        WorkItemRelated,
        TimeRecordingRelated,
        MissionControlRelated,
        TestCaseRelated,
        TestStepRelated,
        MyWorkItems,
        ProjectRelated,
        WorkItemStep,
        Stakeholder,
        WorkItemStepRelated,
        StakeholderRelated,
        CommentsRelated,
        DocumentsRelated, 
        Package,
        Iteration
    }
}
