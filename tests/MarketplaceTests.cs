/*
 * Tests two rules of the marketplace contexts by building each context without its constructor,
 * setting only the fields the rule reads and invoking the private rule by reflection.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using Quarevel.SELLARIO.Series.MarketplaceComponents;
using Xunit;
using MBSDTO = Quarevel.SELLARIO.General.Infrastructure.MBSDTO;

namespace Quarevel.SELLARIO.Series.Tests
{
    /// <summary>
    /// The marketplace contexts ask the maker's server for prices and accounts in their
    /// constructors, so these tests take them without running the constructor and call the rule
    /// itself.
    /// </summary>
    public class MarketplaceTests
    {
        private static T WithoutConstructor<T>()
        {
            // Skips every constructor and field initializer, so all fields start at null or zero
            // and each test must set what the rule reads.
            T context = (T)FormatterServices.GetUninitializedObject(typeof(T));
            // Keeps any finalizer from running on an object whose constructor never ran.
            GC.SuppressFinalize(context);
            return context;
        }

        private static object CallPrivate(object target, string method)
        {
            // Finds only a non-public instance method and passes no arguments; a renamed or public
            // method gives null here and the call throws.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
        }

        private static MBSv6OnlineCardEntry Line(int count, decimal price)
        {
            MBSv6OnlineCardEntry entry = new MBSv6OnlineCardEntry();
            entry.ArticleCount = count;
            entry.ArticlePrice = price;
            return entry;
        }

        [Fact]
        public void CartSumsEachLineAndTheTotal()
        {
            SeriesMarketplaceResultContext context = WithoutConstructor<SeriesMarketplaceResultContext>();
            context.CardEntryItems = new ObservableCollection<MBSv6OnlineCardEntry> { Line(2, 10m), Line(1, 5.5m) };

            CallPrivate(context, "CalculateSummary");

            // Each line's Sum is count times price: 2 × 10 = 20 and 1 × 5.5 = 5.5, and the Summary
            // totals 25.5 followed by the currency.
            Assert.Equal(20m, context.CardEntryItems[0].Sum);
            Assert.Equal(5.5m, context.CardEntryItems[1].Sum);
            // 25.5.ToString() uses the current culture, so the expected decimal separator follows
            // the machine's settings.
            Assert.Equal(25.5.ToString() + " EUR", context.Summary);
        }

        [Fact]
        public void LicencePurchaseNeedsTheCompanyOfTheInvoiceAddress()
        {
            SeriesMarketplaceBuyUserLicenceContext context = WithoutConstructor<SeriesMarketplaceBuyUserLicenceContext>();
            context.SelectedPaymentMethod = new MBSDTO() { Title = "Invoice", ID = 1 };
            context.PlatformAgreement = true;
            context.DevelopmentAgreement = true;
            context.PrivacyPolicy = true;
            MBSv6OnlineInvoiceAddress address = new MBSv6OnlineInvoiceAddress();
            address.Company = "Company";
            address.Contact = "Contact";
            address.Street = "Street";
            address.No = "1";
            address.Code = "12345";
            address.City = "City";
            address.EMail = "buyer@mail.example";
            address.Phone = "0123";
            context.InvoiceAddress = address;
            Assert.True((bool)CallPrivate(context, "ConsiderPreCheckOutConditions"));

            // With everything else as above, blanking the Company alone turns the precondition
            // false.
            address.Company = string.Empty;
            Assert.False((bool)CallPrivate(context, "ConsiderPreCheckOutConditions"));
        }
    }
}
