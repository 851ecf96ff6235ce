/*
 * Binding context for the production page. It holds the online account, a change instruction and a
 * set of currently selected marketplace objects. Each setter stores its value and raises
 * PropertyChanged under the property's name. The constructor hooks handlers onto the shared global
 * context, so that add, update and related add/delete requests from the page reach this instance.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using System;


namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public partial class SeriesMarketplaceProductionContext : SeriesBaseContext
    {
        /// <summary>
        /// Mandant and user GUIDs go to the base context; the three setup steps run in this order.
        /// </summary>
        public SeriesMarketplaceProductionContext(Guid mandant, Guid user)
            : base(mandant, user)
        {
            // Initialize and SetFilter are empty here; SetEvents lets the page's task bar and
            // related lists reach this context until Dispose.
            Initialize();
            SetEvents();
            SetFilter();
        }

        private void Initialize()
        {
            
        }

        /// <summary>
        /// The events belong to the process-wide SeriesGlobalContext.ME, and DisplayProduction
        /// builds a new context on each call. Each instance therefore adds its own four handlers to
        /// that shared object.
        /// </summary>
        private void SetEvents()
        {
            SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.RelatedItemAdding += new SeriesRelatedItemWorker(OnRelatedItemAdding);
            SeriesGlobalContext.ME.RelatedItemDeleting += new SeriesRelatedItemWorker(OnRelatedItemDeleting);
        }

        private void SetFilter()
        {
           
        }

        #region "Properties"

        /// <summary>
        /// Set by DisplayProduction from the singleton's account right after construction.
        /// </summary>
        public MBSv6OnlineAccount Account
        {
            get
            {
                return _account;
            }
            set
            {
                _account = value;
                NotifyPropertyChanged("Account");
            }
        }


        /// <summary>
        /// Like most properties here, it raises change notification with a literal name, which must
        /// be edited together with the property name.
        /// </summary>
        public String ChangeInstruction
        {
            get
            {
                return this._changeinstruction;
            }
            set
            {
                this._changeinstruction = value;
                NotifyPropertyChanged("ChangeInstruction");
            }
        }



        public IMBSBaseObject BuyerInvoice
        {
            get
            {
                return _buyerinvoice;
            }
            set
            {
                _buyerinvoice = value;
                NotifyPropertyChanged("BuyerInvoice");
            }
        }


        public IMBSBaseObject BuyerOrder
        {
            get
            {
                return _buyerorder;
            }
            set
            {
                _buyerorder = value;
                NotifyPropertyChanged("BuyerOrder");
            }
        }


        public IMBSBaseObject SalesInformation
        {
            get
            {
                return _salesinformations;
            }
            set
            {
                _salesinformations = value;
                NotifyPropertyChanged("SalesInformation");
            }
        }


        /// <summary>
        /// The property name VendorDownload differs from its backing field _download. Any binding
        /// must use the property name that is passed to NotifyPropertyChanged.
        /// </summary>
        public IMBSBaseObject VendorDownload
        {
            get
            {
                return _download;
            }
            set
            {
                _download = value;
                NotifyPropertyChanged("VendorDownload");
            }
        }

        public IMBSBaseObject BuyerDownload
        {
            get
            {
                return _buyerdownload;
            }
            set
            {
                _buyerdownload = value;
                NotifyPropertyChanged("BuyerDownload");
            }
        }

        public IMBSBaseObject SellerInvoice
        {
            get
            {
                return _sellerinvoice;
            }
            set
            {
                _sellerinvoice = value;
                NotifyPropertyChanged("SellerInvoice");
            }
        }


        public IMBSBaseObject OrderItem
        {
            get
            {
                return this._orderitem;
            }
            set
            {
                this._orderitem = value;
                // nameof keeps the notified name in step with the property if it is renamed.
                NotifyPropertyChanged(nameof(OrderItem));
            }
        }


        public IMBSBaseObject Product
        {
            get
            {
                return this._product;
            }
            set
            {
                this._product = value;
                NotifyPropertyChanged(nameof(Product));
            }
        }



        #endregion
        
        #region "Members"

        /// <summary>
        /// Backing fields; all start null until a setter runs.
        /// </summary>
        private MBSv6OnlineAccount _account;
        private string _changeinstruction;
        private IMBSBaseObject _buyerinvoice;
        private IMBSBaseObject _buyerorder;
        private IMBSBaseObject _salesinformations;
        private IMBSBaseObject _download;
        private IMBSBaseObject _buyerdownload;
        private IMBSBaseObject _sellerinvoice;
        private IMBSBaseObject _orderitem;
        private IMBSBaseObject _product;

        #endregion

    }
}
