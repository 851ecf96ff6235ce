namespace Quarevel.SELLARIO.General.Infrastructure
{
    using System;

    /// <summary>
    /// Gives the spreadsheet column caption for an exported property; at most one per property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property,  
    AllowMultiple = false, Inherited = false)]
    public class SELLARIOExcelExportPropertyAttribute : SELLARIOBaseAttribute
    {
        public string ColumnName
        {
            get;
            set; 
        }

        public SELLARIOExcelExportPropertyAttribute(string columnName)
        {
            ColumnName = columnName;         
             
        }


        /// <summary>
        /// Iterate over list of properties
        /// We are looking for the properties which have SELLARIOExcelExportPropertyAttribute
        /// </summary>
        private void IterateOverProperties()
        {
            // Scans only the public properties of SELLARIOBaseObject, not those of derived types.
            Type type = typeof(SELLARIOBaseObject);
            System.Reflection.PropertyInfo[] proinfolist = type.GetProperties();
            foreach(System.Reflection.PropertyInfo _propinfo in proinfolist)
            {
                //This will get all the attributes of current property.
                object[] objAttributeList = _propinfo.GetCustomAttributes(typeof(SELLARIOExcelExportPropertyAttribute), false);
             
               //Iterate over attributes
                foreach(Object _object in objAttributeList)
                {
                    //Since we know we have only SELLARIOExcelExportPropertyAttribute do the casting
                    SELLARIOExcelExportPropertyAttribute attribute = (SELLARIOExcelExportPropertyAttribute)_object;

                    if(attribute != null)
                    {
                        
                       string _Name =  _propinfo.Name;
                       string _Title =  attribute.ColumnName;
                    }
                }
            }
        }

    }
}
