using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// The data context of a screen: principal and user, paging, search text, the loaded items and the selection.
    /// </summary>
    public interface IContextMinimal : INotifyPropertyChanged, IDisposable
    {
        Guid? PrincipalGUID { get; set; }

        Guid? UserGUID { get; set; }

        int PageSize { get; set; }

        int CurrentPage { get; set; }

        int PageCount { get; set; }

        int ItemCount { get; set; }

        string Matchcode { get; set; }

        ObservableCollection<IMBSBaseObject> Items { get; set; }

        IMBSBaseObject SelectedItem { get; set; }

        void Load();
    }
}
