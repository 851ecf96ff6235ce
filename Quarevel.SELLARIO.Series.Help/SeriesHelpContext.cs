/*
 * Backs a help browser: it loads help articles from the service returned by
 * SeriesOnlineHelper.LegalProxy() and spreads them over bindable collections. The constructor
 * fills three overview columns and five filter lists. Assigning a filter value clears that
 * filter's two columns and refills them from the service. Picking an article in any column routes
 * it into SelectedOnlineHelp, which builds a detail view, hands it to SeriesHelper.SetContent and
 * reloads the related list from the article's topic. Every collection is filled in place through
 * its backing field, and one SelectedOnlineHelp is shared by all columns, so the article picked
 * last is the one shown.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;

using Quarevel.SELLARIO.Series.Controls.Base;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.LegalServices;
using Quarevel.SELLARIO.General.Infrastructure;
using System.ComponentModel;

namespace Quarevel.SELLARIO.Series.Help
{
    /// <summary>
    /// Holds the state of the help browser: three overview columns, five filter lists (category,
    /// role, information type, topic and subject) each with two result columns, and the articles
    /// related to the one shown.
    /// </summary>
    public class SeriesHelpContext : SeriesBaseContext
    {
        /// <summary>
        /// The field starts as an empty string, and != compares null and empty as different
        /// strings, so a first assignment of null counts as a change and reloads the overview.
        /// Assigning an empty string first does not.
        /// </summary>
        public string Matchcode {
            get
            {
                return _Matchcode;
            }
            set
            {
                string prev = _Matchcode;
                _Matchcode = value;
                // Only a changed value reloads the overview columns and raises the notification.
                // Assigning the same value does nothing.
                if (prev != value)
                {
                    LoadOverviewHelp();
                    this.NotifyPropertyChanged("Matchcode");
                }
            }
        }
        private string _Matchcode = string.Empty;

        /// <summary>
        /// Category filter state: the names offered for selection, the chosen name, the two columns
        /// its articles are split into, and the article picked in each column. The role,
        /// information type, topic and subject groups below use the same six-field layout.
        /// </summary>
        private ObservableCollection<string> _CategoryItems = new ObservableCollection<string>();
        private string _SelectedCategory = string.Empty;
        private ObservableCollection<MBSv6OnlineHelp> _CategoryHelpItems1 = new ObservableCollection<MBSv6OnlineHelp>();
        private ObservableCollection<MBSv6OnlineHelp> _CategoryHelpItems2 = new ObservableCollection<MBSv6OnlineHelp>();
        private MBSv6OnlineHelp _SelectedCategoryHelpItem1;
        private MBSv6OnlineHelp _SelectedCategoryHelpItem2;
 
        private ObservableCollection<string> _RoleItems = new ObservableCollection<string>();
        private string _SelectedRole = string.Empty;
        private ObservableCollection<MBSv6OnlineHelp> _RoleHelpItems1 = new ObservableCollection<MBSv6OnlineHelp>();
        private ObservableCollection<MBSv6OnlineHelp> _RoleHelpItems2 = new ObservableCollection<MBSv6OnlineHelp>();
        private MBSv6OnlineHelp _SelectedRoleHelpItem1;
        private MBSv6OnlineHelp _SelectedRoleHelpItem2;

        private ObservableCollection<string> _TypeItems = new ObservableCollection<string>();
        private string _SelectedTypeItem = string.Empty;
        private ObservableCollection<MBSv6OnlineHelp> _InformationTypeHelpItems1 = new ObservableCollection<MBSv6OnlineHelp>();
        private ObservableCollection<MBSv6OnlineHelp> _InformationTypeHelpItems2 = new ObservableCollection<MBSv6OnlineHelp>();
        private MBSv6OnlineHelp _SelectedInformationTypeHelpItem1;
        private MBSv6OnlineHelp _SelectedInformationTypeHelpItem2;

        private ObservableCollection<string> _TopicItems = new ObservableCollection<string>();
        private string _SelectedTopicItem = string.Empty;
        private ObservableCollection<MBSv6OnlineHelp> _TopicHelpItems1 = new ObservableCollection<MBSv6OnlineHelp>();
        private ObservableCollection<MBSv6OnlineHelp> _TopicHelpItems2 = new ObservableCollection<MBSv6OnlineHelp>();
        private MBSv6OnlineHelp _SelectedTopicHelpItem1;
        private MBSv6OnlineHelp _SelectedTopicHelpItem2;

        private ObservableCollection<string> _SubjectItems = new ObservableCollection<string>();
        private string _SelectedSubjectItem = string.Empty;
        private ObservableCollection<MBSv6OnlineHelp> _SubjectHelpItems1 = new ObservableCollection<MBSv6OnlineHelp>();
        private ObservableCollection<MBSv6OnlineHelp> _SubjectHelpItems2 = new ObservableCollection<MBSv6OnlineHelp>();
        private MBSv6OnlineHelp _SelectedSubjectHelpItem1;
        private MBSv6OnlineHelp _SelectedSubjectHelpItem2;

        /// <summary>
        /// The three overview columns. LoadOverviewHelp fills them, and SelectedRelatedOnlineHelp
        /// searches them to map a related article back to an overview entry.
        /// </summary>
        private ObservableCollection<MBSv6OnlineHelp> _OnlineHelpItems1 = new ObservableCollection<MBSv6OnlineHelp>();
        private ObservableCollection<MBSv6OnlineHelp> _OnlineHelpItems2 = new ObservableCollection<MBSv6OnlineHelp>();
        private ObservableCollection<MBSv6OnlineHelp> _OnlineHelpItems3 = new ObservableCollection<MBSv6OnlineHelp>();

        /// <summary>
        /// One pick per overview column. _SelectedOnlineHelp holds the article whose details are
        /// shown, set by whichever column or filter selection changed last.
        /// </summary>
        private MBSv6OnlineHelp _SelectedOnlineHelp1;
        private MBSv6OnlineHelp _SelectedOnlineHelp2;
        private MBSv6OnlineHelp _SelectedOnlineHelp3;
        private MBSv6OnlineHelp _SelectedOnlineHelp;

        /// <summary>
        /// Articles that share the shown article's topic, rebuilt by LoadRelatedHelpByTopic each
        /// time the details change, together with the entry picked from that list.
        /// </summary>
        private ObservableCollection<MBSv6OnlineHelp> _RelatedOnlineHelpItems = new ObservableCollection<MBSv6OnlineHelp>();
        private MBSv6OnlineHelp _SelectedRelatedOnlineHelp;

        /// <summary>
        /// Dispposable Seriescontext for use inside SeriesHelp
        /// </summary>
        public SeriesHelpContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            // The overview columns load first, then the five selection lists. Every loader catches
            // and logs service errors, so a failing list stays empty without stopping the others.
            LoadOverviewHelp();
            LoadCategories();
            LoadRoles();
            LoadTypes();
            LoadTopics();
            LoadSubjects();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~SeriesHelpContext()
        {
        }

        /// <summary>
        /// Replacing the collection raises a notification. The loaders fill the backing field, so
        /// they always fill the instance that was assigned last.
        /// </summary>
        public ObservableCollection<string> CategoryItems
        {
            get { return _CategoryItems; }
            set {
                _CategoryItems = value;
                this.NotifyPropertyChanged("CategoryItems");
            }
        }

        public string SelectedCategory
        {
            get
            {
                return _SelectedCategory;
            }
            set
            {
                _SelectedCategory = value;
                // The load runs before the notification, so listeners see the columns already
                // filled. There is no equality check, so assigning the same category again reloads
                // it from the service.
                LoadHelpByCategory( value);
                this.NotifyPropertyChanged("SelectedCategory");
            }
        }

        /// <summary>
        /// Refills the list in place, in the order the service returns. Nothing is sorted or
        /// de-duplicated, so a name returned twice appears twice.
        /// </summary>
        public void LoadCategories()
        {
            try
            {
                _CategoryItems.Clear();

                // Clear runs before the call, so a service error is logged and leaves the list
                // empty.
                string[] a = SeriesOnlineHelper.LegalProxy().GetAllCategories();
                foreach (string s in a)
                {
                    _CategoryItems.Add(s);
                }
            }
            catch (Exception ex)
            {
                SELLARIOLogging.WriteError("Error while loading Help Categories: " + ex.Message, "Help Load");
            }
        }

        public ObservableCollection<MBSv6OnlineHelp> CategoryHelpItems1
        {
            get { return _CategoryHelpItems1; }
            set
            {
                _CategoryHelpItems1 = value;
                this.NotifyPropertyChanged("CategoryHelpItems1");
            }
        }

        /// <summary>
        /// Setting this also sets SelectedOnlineHelp before its own notification, so the detail
        /// view and the related list are rebuilt first. Assigning null sets the shown article to
        /// null as well, after which SelectedOnlineHelp no longer matches the detail view still on
        /// screen.
        /// </summary>
        public MBSv6OnlineHelp SelectedCategoryHelpItem1
        {
            get { return _SelectedCategoryHelpItem1; }
            set
            {
                _SelectedCategoryHelpItem1 = value;
                SelectedOnlineHelp = value;
                this.NotifyPropertyChanged("SelectedCategoryHelpItem1");
            }
        }

        public ObservableCollection<MBSv6OnlineHelp> CategoryHelpItems2
        {
            get { return _CategoryHelpItems2; }
            set
            {
                _CategoryHelpItems2 = value;
                this.NotifyPropertyChanged("CategoryHelpItems2");
            }
        }

        public MBSv6OnlineHelp SelectedCategoryHelpItem2
        {
            get { return _SelectedCategoryHelpItem2; }
            set
            {
                _SelectedCategoryHelpItem2 = value;
                SelectedOnlineHelp = value;
                this.NotifyPropertyChanged("SelectedCategoryHelpItem2");
            }
        }

        public void LoadHelpByCategory(string Category)
        {
            // The columns are cleared before the empty check, so a null or empty category leaves
            // both columns empty. The collections are emptied and refilled rather than replaced,
            // so bindings to the existing instances see the change.
            _CategoryHelpItems1.Clear();
            _CategoryHelpItems2.Clear();

            if (string.IsNullOrEmpty(Category))
                return;

            // No exception from the service is caught here. It reaches the SelectedCategory
            // setter, which then skips its change notification while the field already holds the
            // new value and the columns stay empty.
            MBSv6OnlineHelp[] help = SeriesOnlineHelper.LegalProxy().GetAllHelpByCategory(Category);
            // The loop runs one pass past the last index, and the i < iCount checks skip that
            // pass. Even indexes go to the first column and odd ones to the second. With 5
            // articles, column 1 gets indexes 0, 2 and 4, and column 2 gets 1 and 3. An empty
            // result leaves both columns empty.
            for (int i = 0, iCount = help.Count(); i <= iCount; i++)
            {
                // The two ifs are separate checks, not else-if, but for a non-negative i, i % 2 is
                // always 0 or 1, so exactly one branch applies on each pass.
                if (i % 2 == 0)
                {
                    if (i < iCount)
                    {
                        _CategoryHelpItems1.Add(help[i]);
                    }
                }
                if (i % 2 == 1)
                {
                    if (i < iCount)
                    {
                        _CategoryHelpItems2.Add(help[i]);
                    }
                }
            }
        }

        //Role

        public ObservableCollection<string> RoleItems
        {
            get { return _RoleItems; }
            set
            {
                _RoleItems = value;
                this.NotifyPropertyChanged("RoleItems");
            }
        }

        /// <summary>
        /// Same order as SelectedCategory: store the value, reload both role columns, then notify.
        /// Assigning the same role again queries the service again.
        /// </summary>
        public string SelectedRole
        {
            get
            {
                return _SelectedRole;
            }
            set
            {
                _SelectedRole = value;
                LoadHelpByRole(value);
                this.NotifyPropertyChanged("SelectedRole");
            }
        }

        /// <summary>
        /// Like LoadCategories: the list is cleared before the service call, and an error is logged
        /// under "Help Load" and leaves the role list empty.
        /// </summary>
        public void LoadRoles()
        {
            try
            {
                _RoleItems.Clear();

                string[] a = SeriesOnlineHelper.LegalProxy().GetAllRoles();
                foreach (string s in a)
                {
                    _RoleItems.Add(s);
                }
            }
            catch (Exception ex)
            {
                SELLARIOLogging.WriteError("Error while loading Help Roles: " + ex.Message, "Help Load");
            }
        }

        public ObservableCollection<MBSv6OnlineHelp> RoleHelpItems1
        {
            get { return _RoleHelpItems1; }
            set
            {
                _RoleHelpItems1 = value;
                this.NotifyPropertyChanged("RoleHelpItems1");
            }
        }

        /// <summary>
        /// Like the category pickers, this forwards the article to SelectedOnlineHelp, so a pick
        /// here replaces whatever article another column had shown.
        /// </summary>
        public MBSv6OnlineHelp SelectedRoleHelpItem1
        {
            get { return _SelectedRoleHelpItem1; }
            set
            {
                _SelectedRoleHelpItem1 = value;
                SelectedOnlineHelp = value;
                this.NotifyPropertyChanged("SelectedRoleHelpItem1");
            }
        }


        public ObservableCollection<MBSv6OnlineHelp> RoleHelpItems2
        {
            get { return _RoleHelpItems2; }
            set
            {
                _RoleHelpItems2 = value;
                this.NotifyPropertyChanged("RoleHelpItems2");
            }
        }

        public MBSv6OnlineHelp SelectedRoleHelpItem2
        {
            get { return _SelectedRoleHelpItem2; }
            set
            {
                _SelectedRoleHelpItem2 = value;
                SelectedOnlineHelp = value;
                this.NotifyPropertyChanged("SelectedRoleHelpItem2");
            }
        }

        /// <summary>
        /// Unlike the list loaders this has no try/catch, so a service error reaches the
        /// SelectedRole setter and skips its notification.
        /// </summary>
        public void LoadHelpByRole(string role)
        {
            _RoleHelpItems1.Clear();
            _RoleHelpItems2.Clear();

            if (string.IsNullOrEmpty(role))
                return;

            // With 4 articles, column 1 gets indexes 0 and 2 and column 2 gets 1 and 3. The pass
            // at i = 4 adds nothing.
            MBSv6OnlineHelp[] help = SeriesOnlineHelper.LegalProxy().GetAllHelpByRole(role);
            // Same two-column split as for categories: even indexes go to column 1 and odd ones to
            // column 2.
            for (int i = 0, iCount = help.Count(); i <= iCount; i++)
            {
                if (i % 2 == 0)
                {
                    if (i < iCount)
                    {
                        _RoleHelpItems1.Add(help[i]);
                    }
                }
                if (i % 2 == 1)
                {
                    if (i < iCount)
                    {
                        _RoleHelpItems2.Add(help[i]);
                    }
                }
            }
        }

        //Type

        public ObservableCollection<string> TypeItems
        {
            get { return _TypeItems; }
            set
            {
                _TypeItems = value;
                this.NotifyPropertyChanged("TypeItems");
            }
        }

        /// <summary>
        /// This filter takes any information type name from TypeItems. LoadOverviewHelp calls the
        /// same service method with the fixed name "Overview" and deals the result into three
        /// columns rather than two.
        /// </summary>
        public string SelectedTypeItem
        {
            get
            {
                return _SelectedTypeItem;
            }
            set
            {
                _SelectedTypeItem = value;
                LoadHelpByInformationType(value);
                this.NotifyPropertyChanged("SelectedTypeItem");
            }
        }

        /// <summary>
        /// Fills TypeItems from the service's information type list. The list is cleared first, so
        /// an error leaves it empty, and the error is logged.
        /// </summary>
        public void LoadTypes()
        {
            try
            {
                _TypeItems.Clear();

                string[] a = SeriesOnlineHelper.LegalProxy().GetAllInformationTypes();
                foreach (string s in a)
                {
                    _TypeItems.Add(s);
                }
            }
            catch (Exception ex)
            {
                SELLARIOLogging.WriteError("Error while loading Help Types: " + ex.Message, "Help Load");
            }
        }

        public ObservableCollection<MBSv6OnlineHelp> InformationTypeHelpItems1
        {
            get { return _InformationTypeHelpItems1; }
            set
            {
                _InformationTypeHelpItems1 = value;
                this.NotifyPropertyChanged("InformationTypeHelpItems1");
            }
        }

        /// <summary>
        /// Forwards the pick to SelectedOnlineHelp before notifying, like the other column pickers.
        /// </summary>
        public MBSv6OnlineHelp SelectedInformationTypeHelpItem1
        {
            get { return _SelectedInformationTypeHelpItem1; }
            set
            {
                _SelectedInformationTypeHelpItem1 = value;
                SelectedOnlineHelp = value;
                this.NotifyPropertyChanged("SelectedInformationTypeHelpItem1");
            }
        }

        public ObservableCollection<MBSv6OnlineHelp> InformationTypeHelpItems2
        {
            get { return _InformationTypeHelpItems2; }
            set
            {
                _InformationTypeHelpItems2 = value;
                this.NotifyPropertyChanged("InformationTypeHelpItems2");
            }
        }

        public MBSv6OnlineHelp SelectedInformationTypeHelpItem2
        {
            get { return _SelectedInformationTypeHelpItem2; }
            set
            {
                _SelectedInformationTypeHelpItem2 = value;
                SelectedOnlineHelp = value;
                this.NotifyPropertyChanged("SelectedInformationTypeHelpItem2");
            }
        }

        /// <summary>
        /// Clears both information type columns, returns on a null or empty name, and otherwise
        /// splits the service result by index parity. Service errors are not caught here.
        /// </summary>
        public void LoadHelpByInformationType(string infoType)
        {
            _InformationTypeHelpItems1.Clear();
            _InformationTypeHelpItems2.Clear();

            if (string.IsNullOrEmpty(infoType))
                return;

            MBSv6OnlineHelp[] help = SeriesOnlineHelper.LegalProxy().GetAllHelpByInformationType(infoType);
            // With 1 article, index 0 goes to column 1, the pass at i = 1 is skipped by the bounds
            // check, and column 2 stays empty.
            for (int i = 0, iCount = help.Count(); i <= iCount; i++)
            {
                if (i % 2 == 0)
                {
                    if (i < iCount)
                    {
                        _InformationTypeHelpItems1.Add(help[i]);
                    }
                }
                if (i % 2 == 1)
                {
                    if (i < iCount)
                    {
                        _InformationTypeHelpItems2.Add(help[i]);
                    }
                }
            }
        }

        //Topic

        public ObservableCollection<string> TopicItems
        {
            get { return _TopicItems; }
            set
            {
                _TopicItems = value;
                this.NotifyPropertyChanged("TopicItems");
            }
        }

        /// <summary>
        /// Reloads both topic columns on every assignment, including a repeated one, before raising
        /// the notification.
        /// </summary>
        public string SelectedTopicItem
        {
            get
            {
                return _SelectedTopicItem;
            }
            set
            {
                _SelectedTopicItem = value;
                LoadHelpByTopic(value);
                this.NotifyPropertyChanged("SelectedTopicItem");
            }
        }

        /// <summary>
        /// Fills TopicItems. A service error is logged and leaves the list empty, because it was
        /// cleared before the call.
        /// </summary>
        public void LoadTopics()
        {
            try
            {
                _TopicItems.Clear();

                string[] a = SeriesOnlineHelper.LegalProxy().GetAllTopics();
                foreach (string s in a)
                {
                    _TopicItems.Add(s);
                }
            }
            catch (Exception ex)
            {
                SELLARIOLogging.WriteError("Error while loading Help Topics: " + ex.Message, "Help Load");
            }
        }

        public ObservableCollection<MBSv6OnlineHelp> TopicHelpItems1
        {
            get { return _TopicHelpItems1; }
            set
            {
                _TopicHelpItems1 = value;
                this.NotifyPropertyChanged("TopicHelpItems1");
            }
        }

        /// <summary>
        /// Forwards the pick to SelectedOnlineHelp, which also rebuilds the related list from that
        /// article's own topic, not from the topic selected in this filter.
        /// </summary>
        public MBSv6OnlineHelp SelectedTopicHelpItem1
        {
            get { return _SelectedTopicHelpItem1; }
            set
            {
                _SelectedTopicHelpItem1 = value;
                SelectedOnlineHelp = value;
                this.NotifyPropertyChanged("SelectedTopicHelpItem1");
            }
        }

        public ObservableCollection<MBSv6OnlineHelp> TopicHelpItems2
        {
            get { return _TopicHelpItems2; }
            set
            {
                _TopicHelpItems2 = value;
                this.NotifyPropertyChanged("TopicHelpItems2");
            }
        }

        public MBSv6OnlineHelp SelectedTopicHelpItem2
        {
            get { return _SelectedTopicHelpItem2; }
            set
            {
                _SelectedTopicHelpItem2 = value;
                SelectedOnlineHelp = value;
                this.NotifyPropertyChanged("SelectedTopicHelpItem2");
            }
        }

        /// <summary>
        /// LoadRelatedHelpByTopic calls the same service method. Here the result is split into two
        /// columns and nothing is left out, whereas the related list drops the shown article.
        /// </summary>
        public void LoadHelpByTopic(string Topic)
        {
            _TopicHelpItems1.Clear();
            _TopicHelpItems2.Clear();

            if (string.IsNullOrEmpty(Topic))
                return;

            MBSv6OnlineHelp[] help = SeriesOnlineHelper.LegalProxy().GetAllHelpByTopic(Topic);
            for (int i = 0, iCount = help.Count(); i <= iCount; i++)
            {
                if (i % 2 == 0)
                {
                    if (i < iCount)
                    {
                        _TopicHelpItems1.Add(help[i]);
                    }
                }
                if (i % 2 == 1)
                {
                    if (i < iCount)
                    {
                        _TopicHelpItems2.Add(help[i]);
                    }
                }
            }
        }

        //Subject

        public ObservableCollection<string> SubjectItems
        {
            get { return _SubjectItems; }
            set
            {
                _SubjectItems = value;
                this.NotifyPropertyChanged("SubjectItems");
            }
        }

        /// <summary>
        /// Same store, reload, notify order as the other filters. A null or empty subject just
        /// empties both subject columns.
        /// </summary>
        public string SelectedSubjectItem
        {
            get
            {
                return _SelectedSubjectItem;
            }
            set
            {
                _SelectedSubjectItem = value;
                LoadHelpBySubject(value);
                this.NotifyPropertyChanged("SelectedSubjectItem");
            }
        }

        /// <summary>
        /// Fills SubjectItems from the service. A service error is logged and leaves the list
        /// empty.
        /// </summary>
        public void LoadSubjects()
        {
            try
            {
                _SubjectItems.Clear();

                string[] a = SeriesOnlineHelper.LegalProxy().GetAllSubjects();
                foreach (string s in a)
                {
                    _SubjectItems.Add(s);
                }
            }
            catch (Exception ex)
            {
                SELLARIOLogging.WriteError("Error while loading Help Subjects: " + ex.Message, "Help Load");
            }
        }

        public ObservableCollection<MBSv6OnlineHelp> SubjectHelpItems1
        {
            get { return _SubjectHelpItems1; }
            set
            {
                _SubjectHelpItems1 = value;
                this.NotifyPropertyChanged("SubjectHelpItems1");
            }
        }

        /// <summary>
        /// Forwards the pick to SelectedOnlineHelp before notifying, like the other column pickers.
        /// </summary>
        public MBSv6OnlineHelp SelectedSubjectHelpItem1
        {
            get { return _SelectedSubjectHelpItem1; }
            set
            {
                _SelectedSubjectHelpItem1 = value;
                SelectedOnlineHelp = value;
                this.NotifyPropertyChanged("SelectedSubjectHelpItem1");
            }
        }

        public ObservableCollection<MBSv6OnlineHelp> SubjectHelpItems2
        {
            get { return _SubjectHelpItems2; }
            set
            {
                _SubjectHelpItems2 = value;
                this.NotifyPropertyChanged("SubjectHelpItems2");
            }
        }

        public MBSv6OnlineHelp SelectedSubjectHelpItem2
        {
            get { return _SelectedSubjectHelpItem2; }
            set
            {
                _SelectedSubjectHelpItem2 = value;
                SelectedOnlineHelp = value;
                this.NotifyPropertyChanged("SelectedSubjectHelpItem2");
            }
        }

        /// <summary>
        /// Clears both subject columns, returns on a null or empty subject, and otherwise splits
        /// the result by parity. Service errors are not caught here.
        /// </summary>
        public void LoadHelpBySubject(string Subject)
        {
            _SubjectHelpItems1.Clear();
            _SubjectHelpItems2.Clear();

            if (string.IsNullOrEmpty(Subject))
                return;

            MBSv6OnlineHelp[] help = SeriesOnlineHelper.LegalProxy().GetAllHelpBySubject(Subject);
            // With 0 articles the loop still runs once at i = 0. The i < iCount check keeps
            // help[0] from being read, so no index error occurs.
            for (int i = 0, iCount = help.Count(); i <= iCount; i++)
            {
                if (i % 2 == 0)
                {
                    if (i<iCount)
                    {
                        _SubjectHelpItems1.Add(help[i]);
                    }
                }
                if (i % 2 == 1)
                {
                    if (i < iCount)
                    {
                        _SubjectHelpItems2.Add(help[i]);
                    }
                }
            }
        }


        /// <summary>
        /// Replacing this collection swaps the reference that LoadOverviewHelp fills and that
        /// SelectedRelatedOnlineHelp searches. Both use whichever instance the field holds at that
        /// time.
        /// </summary>
        public ObservableCollection<MBSv6OnlineHelp> OnlineHelpItems1
        {
            get { return _OnlineHelpItems1; }
            set {
                _OnlineHelpItems1 = value;
                this.NotifyPropertyChanged("OnlineHelpItems1");
            }
        }

        public MBSv6OnlineHelp SelectedOnlineHelp1
        {
            get { return _SelectedOnlineHelp1; }
            set {
                _SelectedOnlineHelp1 = value;
                // Each column's selection feeds the single SelectedOnlineHelp, so the latest
                // selection in any column decides which details are shown. The selections in the
                // other columns are left as they were.
                SelectedOnlineHelp = value;
                this.NotifyPropertyChanged("SelectedOnlineHelp1");
            }
        }

        public ObservableCollection<MBSv6OnlineHelp> OnlineHelpItems2
        {
            get { return _OnlineHelpItems2; }
            set {
                _OnlineHelpItems2 = value;
                this.NotifyPropertyChanged("OnlineHelpItems2");
            }
        }

        /// <summary>
        /// Forwards the pick to SelectedOnlineHelp, like the first overview column.
        /// </summary>
        public MBSv6OnlineHelp SelectedOnlineHelp2
        {
            get { return _SelectedOnlineHelp2; }
            set {
                _SelectedOnlineHelp2 = value;
                SelectedOnlineHelp = value;
                this.NotifyPropertyChanged("SelectedOnlineHelp2");
            }
        }

        public ObservableCollection<MBSv6OnlineHelp> OnlineHelpItems3
        {
            get { return _OnlineHelpItems3; }
            set {
                _OnlineHelpItems3 = value;
                this.NotifyPropertyChanged("OnlineHelpItems3");
            }
        }

        /// <summary>
        /// Forwards the pick to SelectedOnlineHelp, like the other two overview columns.
        /// </summary>
        public MBSv6OnlineHelp SelectedOnlineHelp3
        {
            get { return _SelectedOnlineHelp3; }
            set 
            { 
                _SelectedOnlineHelp3 = value;
                SelectedOnlineHelp = value;
                this.NotifyPropertyChanged("SelectedOnlineHelp3");
            }
        }

        public MBSv6OnlineHelp SelectedOnlineHelp
        {
            get { return _SelectedOnlineHelp; }
            set { 
                // DisplayDetails reads the property back, so the field must be set before it runs.
                // A null selection shows nothing new and keeps the previous detail view and
                // related list.
                _SelectedOnlineHelp = value;
                DisplayDetails();
                // The notification follows DisplayDetails, so listeners see the new value only
                // after the detail view and RelatedOnlineHelpItems have been rebuilt. Assigning
                // the same article again rebuilds both. If the related lookup throws, this
                // notification is skipped.
                this.NotifyPropertyChanged("SelectedOnlineHelp");
            }
        }

        /// <summary>
        /// Takes no argument, so each call, from the constructor or from a Matchcode change, asks
        /// the service for the same fixed information type and redeals the result.
        /// </summary>
        public void LoadOverviewHelp()
        {
            try
            {
                _OnlineHelpItems1.Clear();
                _OnlineHelpItems2.Clear();
                _OnlineHelpItems3.Clear();

                // The overview always shows the articles of the fixed information type "Overview".
                // A service error is logged and leaves all three columns empty, because they were
                // cleared first.
                MBSv6OnlineHelp[] help = SeriesOnlineHelper.LegalProxy().GetAllHelpByInformationType("Overview");
                // Articles are dealt round-robin into three columns by index modulo 3, and the i <
                // iCount checks skip the final extra pass. With 7 articles, column 1 gets 0, 3 and
                // 6, column 2 gets 1 and 4, and column 3 gets 2 and 5.
                for (int i = 0, iCount = help.Count(); i <= iCount; i++)
                {
                    // Three separate modulo checks: for a non-negative i, i % 3 is always 0, 1 or
                    // 2, so exactly one column can receive index i.
                    if (i % 3 == 0)
                    {
                        if (i < iCount)
                        {
                            _OnlineHelpItems1.Add(help[i]);
                        }
                    }
                    if (i % 3 == 1)
                    {
                        if (i < iCount)
                        {
                            _OnlineHelpItems2.Add(help[i]);
                        }
                    }
                    if (i % 3 == 2)
                    {
                        if (i < iCount)
                        {
                            _OnlineHelpItems3.Add(help[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SELLARIOLogging.WriteError("Error while loading Help by Information Type: " + ex.Message, "Help Load");
            }
        }

        /// <summary>
        /// Replaces the shown content with a new detail view for the selected article, then reloads
        /// the related list from that article's topic. Does nothing when no article is selected.
        /// </summary>
        private void DisplayDetails()
        {
            if (SelectedOnlineHelp != null)
            {
                // The detail control gets only the article's GUID and a fixed margin. Thickness
                // takes left, top, right and bottom in that order.
                SeriesHelpDetail detail = new SeriesHelpDetail()
                {
                    HelpGUID = SelectedOnlineHelp.GUID,
                    Margin = new Thickness(65, 25, 35, 25)
                };                
                // The content is replaced before the related list is reloaded. If the related
                // lookup throws, the new detail view stays in place and the related list stays
                // empty.
                SeriesHelper.SetContent(detail);

                // The topic comes from the same SelectedOnlineHelp that LoadRelatedHelpByTopic
                // checks again. An article without a topic leaves the related list empty.
                LoadRelatedHelpByTopic(SelectedOnlineHelp.Topic);
            }
        }

        public ObservableCollection<MBSv6OnlineHelp> RelatedOnlineHelpItems
        {
            get { return _RelatedOnlineHelpItems; }
            set { 
                _RelatedOnlineHelpItems = value;
                this.NotifyPropertyChanged("RelatedOnlineHelpItems");
            }
        }

        public MBSv6OnlineHelp SelectedRelatedOnlineHelp
        {
            get { return _SelectedRelatedOnlineHelp; }
            set {
                _SelectedRelatedOnlineHelp = value;
                // The related article is looked up by GUID in the three overview columns, in
                // column order, and the first match becomes the displayed article. A related
                // article found in none of them only updates this property and leaves the details
                // unchanged. A null value skips all lookups.
                MBSv6OnlineHelp item = value == null ? null : OnlineHelpItems1.Where(i => i.GUID == value.GUID).FirstOrDefault();
                if (item == null && value != null)
                    item = OnlineHelpItems2.Where(i => i.GUID == value.GUID).FirstOrDefault();
                if (item == null && value != null)
                    item = OnlineHelpItems3.Where(i => i.GUID == value.GUID).FirstOrDefault();
                // The overview's own instance is assigned, not value itself, so SelectedOnlineHelp
                // refers to the object held in an overview column. Matching uses GUID alone, so a
                // different instance with the same GUID still matches.
                if (item!= null)
                {
                    // Through DisplayDetails this rebuilds RelatedOnlineHelpItems, so the list
                    // this value was picked from is cleared and refilled while the setter runs.
                    SelectedOnlineHelp = item;
                }
                this.NotifyPropertyChanged("SelectedRelatedOnlineHelp");
            }
        }

        /// <summary>
        /// Public and takes the topic as an argument, but it filters against SelectedOnlineHelp, so
        /// that property has to be set before a call. DisplayDetails passes that article's own
        /// topic.
        /// </summary>
        public void LoadRelatedHelpByTopic(string topic)
        {
            // The list is cleared first, so a missing selection or an empty topic leaves it empty.
            _RelatedOnlineHelpItems.Clear();

            if (SelectedOnlineHelp != null)
            {
                if (!string.IsNullOrEmpty(topic))
                {
                    // No try/catch here: a service error propagates through DisplayDetails to the
                    // setter that started the selection.
                    MBSv6OnlineHelp[] help = SeriesOnlineHelper.LegalProxy().GetAllHelpByTopic(topic);
                    // Entries keep the service's order. Duplicates other than the shown article's
                    // GUID are added as often as they are returned.
                    foreach (MBSv6OnlineHelp item in help)
                    {
                        // The selected article is excluded by GUID, so it never appears among its
                        // own related articles. Any other article the service returns is added as
                        // is.
                        if (item.GUID != SelectedOnlineHelp.GUID)
                        {
                            _RelatedOnlineHelpItems.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only forwards to the base Dispose. The collections and selections held here are left as
        /// they are.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
