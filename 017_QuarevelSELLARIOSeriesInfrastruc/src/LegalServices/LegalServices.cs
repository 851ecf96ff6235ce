using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Windows;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.Infrastructure.LegalServices {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetAccessCompletedEventHandler(object sender, GetAccessCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetAllCategoriesCompletedEventHandler(object sender, GetAllCategoriesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetAllHelpByCategoryCompletedEventHandler(object sender, GetAllHelpByCategoryCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetAllHelpByInformationTypeCompletedEventHandler(object sender, GetAllHelpByInformationTypeCompletedEventArgs e);
}
