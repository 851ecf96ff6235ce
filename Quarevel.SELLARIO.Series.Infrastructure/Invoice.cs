/*
 * Keeps an invoice number as a string and an invoice date, both with defaults and plain setters.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public class Invoice
    {
        private String _InvoiceNo = "23345456765787";
        public String InvoiceNo
        {
            get
            {
                return _InvoiceNo;
            }
            set
            {
                _InvoiceNo = value;
            }
        }

        /// <summary>
        /// DateTime.Now.Date is evaluated when each Invoice is created, so the default is that
        /// day's local date with the time part set to zero.
        /// </summary>
        private DateTime _InvoiceDate = DateTime.Now.Date;
        public DateTime InvoiceDate
        {
            get
            {
                return _InvoiceDate;
            }
            set
            {
                _InvoiceDate = value;
            }
        }
    }
}
