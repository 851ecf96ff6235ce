using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Equipment
{
    /// <summary>
    /// View model for the navigation bar: holds the modules the current user may open and announces
    /// module switches, and the forms of the host's current module, whose choice opens the form.
    /// </summary>
    public class SeriesNavigationContext : SeriesBaseContext
    {
        public SeriesNavigationContext(System.Guid principalGUID, System.Guid userGUID)
            : base(principalGUID, userGUID)
        {
            // The subscriptions live on shared instances; Dispose removes them, so a discarded
            // context is no longer kept alive and reloaded on every module list change.
            MBSv6ManualModeCollections.ME.PropertyChanged += new PropertyChangedEventHandler(OnAppHostPropertyChanged);
            // The same handler follows the host's module, however it was chosen, to list its forms.
            MBSv6AppHostServicesInstance.ME.PropertyChanged += new PropertyChangedEventHandler(OnAppHostPropertyChanged);
        }

        private MBSv6Modul _SelectedModul;
        private ObservableCollection<MBSv6Modul> _Moduls = new ObservableCollection<MBSv6Modul>();
        private MBSv6Form _SelectedForm;
        private ObservableCollection<MBSv6Form> _Forms = new ObservableCollection<MBSv6Form>();

        public ObservableCollection<MBSv6Modul> Moduls
        {
            get { return _Moduls; }
            set 
            { 
                _Moduls = value;
                NotifyPropertyChanged("Moduls"); 
            }
        }

        public MBSv6Modul SelectedModul
        {
            get { return _SelectedModul; }
            set 
            {
                // The field is set even for null, but a null value neither raises a change notice
                // nor runs the workers.
                _SelectedModul = value;
                if (value != null)
                {
                    // Order matters: the selecting worker runs before the host module changes, and
                    // the selected worker runs only after the host and bindings see the new
                    // module.
                    SeriesGlobalContext.ME.RunWorker(WorkerType.NavigationSelecting, this, "NavigationSelecting", value, value.GUID, null, 0, "");
                    MBSv6AppHostServicesInstance.ME.Modul = value;
                    NotifyPropertyChanged("SelectedModul");
                    SeriesGlobalContext.ME.RunWorker(WorkerType.NavigationSelected, this, "NavigationSelected", value, value.GUID, null, 0, "");
                }
            }
        }

        public ObservableCollection<MBSv6Form> Forms
        {
            get { return _Forms; }
        }

        /// <summary>
        /// Choosing a form makes it the host's form, which the application shows. As for
        /// SelectedModul, null (the list being refilled) only sets the field.
        /// </summary>
        public MBSv6Form SelectedForm
        {
            get { return _SelectedForm; }
            set
            {
                _SelectedForm = value;
                if (value != null)
                {
                    // Outside Manual mode nothing watches the host's form: the form opens as a
                    // launch pad favourite does, answered by the application's OnMenuSelected.
                    if (SeriesInstance.SE.AppHostingMode == SeriesHostingMode.Manual)
                        MBSv6AppHostServicesInstance.ME.Form = value;
                    else
                        SeriesHelper.DisplayForm("MenuSelected", value.GUID, this);
                    NotifyPropertyChanged("SelectedForm");
                }
            }
        }

        private void OnAppHostPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Moduls")
            {
                Load();
            }

            if (e.PropertyName == "Modul")
            {
                LoadForms();
            }
        }

        /// <summary>
        /// Manual mode lists the current module's forms from the shared manual list; the other
        /// modes list the forms that the app config's packages (tblAppModulFormConfig) give the module.
        /// </summary>
        private void LoadForms()
        {
            Forms.Clear();
            MBSv6Modul mod = MBSv6AppHostServicesInstance.ME.Modul;
            if (mod != null && SeriesInstance.SE.AppHostingMode == SeriesHostingMode.Manual)
            {
                foreach (MBSv6Form form in MBSv6ManualModeCollections.ME.GetFormsByModul(mod.GUID))
                {
                    Forms.Add(form);
                }
            }
            else if (mod != null && MBSv6AppHostServicesInstance.ME.AppConfig != null)
            {
                foreach (MBSv6AppPackage package in MBSv6AppPackage.GetAllItems(MBSv6AppHostServicesInstance.ME.AppConfig).Where(item => item.ModulGUID == mod.GUID))
                {
                    MBSv6Form form = MBSv6Form.GetItem(package.FormGUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);
                    if (form != null) Forms.Add(form);
                }
            }
        }

        /// <summary>
        /// Rebuilds the list in place, so bindings on Moduls keep the same collection instance.
        /// </summary>
        public override void Load()
        {
            base.Load();
			Moduls.Clear();
			// Manual mode copies the shared manual list; any other mode asks the host for modules
			// across the tenant's polymorphic app configs.
			if (SeriesInstance.SE.AppHostingMode == SeriesHostingMode.Manual)
			{
				foreach (MBSv6Modul mod in MBSv6ManualModeCollections.ME.Moduls)
				{				
					Moduls.Add(mod);
				}
			}
			else
			{
				Guid appGUID = MBSv6AppHostServicesInstance.ME.AppConfig.GUID;
				List<Guid> polyConfigs = new List<Guid>();
				MBSv6AppHostServicesInstance.ME.GetPolymorphyAppConfigs(appGUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, ref polyConfigs);
				// With module security on, only modules allowed for this principal and user are
				// listed; otherwise every module of the configs is listed.
				if (MBSv6AppHostServicesInstance.ME.AppConfig.IsModulSecurityActive)
				{
					foreach (MBSv6Modul mod in MBSv6Modul.GetModulsBySecurity((Guid)PrincipalGUID, (Guid)UserGUID, polyConfigs, appGUID, 100))
					{
						Moduls.Add(mod);
					}
				}
				else
				{
					foreach (MBSv6Modul mod in MBSv6Modul.GetAllItems(polyConfigs, MBSv6AppHostServicesInstance.ME.AppConfig))
					{
						Moduls.Add(mod);
					}
				}
			}
			LoadForms();
        }

        public override void Dispose()
        {
            base.Dispose();
            MBSv6ManualModeCollections.ME.PropertyChanged -= new PropertyChangedEventHandler(OnAppHostPropertyChanged);
            MBSv6AppHostServicesInstance.ME.PropertyChanged -= new PropertyChangedEventHandler(OnAppHostPropertyChanged);
        }
    
    }
}
