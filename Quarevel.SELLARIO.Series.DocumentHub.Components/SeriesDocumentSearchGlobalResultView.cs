/*
 * Shows global document search results in the template part "resultList". When the template is
 * applied, the list gets an item template built from SELLARIOFile's markup string, and its
 * double-click event is hooked. A double-click walks up from the clicked element to the enclosing
 * ListViewItem. If that item's data is a SELLARIOFile, the user is asked for a save location and
 * the file's bytes are written there.
 */
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.v6.Storage.Services;

namespace Quarevel.SELLARIO.Series.DocumentHub.Components
{
    public class SeriesDocumentSearchGlobalResultView : SeriesControlBase
    {
               
        public SeriesDocumentSearchGlobalResultView()
        {

        }

        static SeriesDocumentSearchGlobalResultView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesDocumentSearchGlobalResultView), new FrameworkPropertyMetadata(typeof(SeriesDocumentSearchGlobalResultView)));
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DependencyObject stackPanel = e.OriginalSource as DependencyObject;
            while (stackPanel != null)
            {
                // The exact type check means subclasses of ListViewItem are not matched, and the
                // walk continues past them.
                if (stackPanel.GetType() == typeof(ListViewItem))
                {
                    ListViewItem item = stackPanel as ListViewItem;
                    if (item != null)
                    {
                        if (item.DataContext != null)
                        {
                            SELLARIOFile doc = item.DataContext as SELLARIOFile;
                            if (doc != null)
                            {
                                //Save openfilegialog
                                Microsoft.Win32.SaveFileDialog openFileDialog = new Microsoft.Win32.SaveFileDialog();
                                openFileDialog.Filter = doc.FileType + " (*" + doc.FileExtension + ")|*" + doc.FileExtension + ";";
								openFileDialog.FileName = doc.Title;
                                bool? result = openFileDialog.ShowDialog();
                                byte[] byteArray; 
                                if (result == true)
                                { 
                                    //Download
                                    byteArray = SELLARIOFile.GetItemWithFileArray(doc.GUID, doc.MandantGUID).ByteArray;
                                    General.Infrastructure.SELLARIOFileIO.WriteByteArray2HD(openFileDialog.FileName, byteArray);
                                    MessageBox.Show("Download Finished!");
                                }
                                
                            }
                        }
                    }
                    // The walk stops at the first ListViewItem, whether or not a download
                    // happened.
                    return;
                }
                else
                {
                    // This reaches the next visual parent. A double-click outside any item climbs
                    // to the root, where the result is null, and ends the loop.
                    stackPanel = VisualTreeHelper.GetParent(stackPanel);
                }

            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Quarevel.SELLARIO.Series.Controls.List.SeriesListView control = Template.FindName("resultList", this) as Quarevel.SELLARIO.Series.Controls.List.SeriesListView; 
            // If the template has no "resultList" of this type, neither the item template nor the
            // double-click handler is set.
            if (control != null)
            {
                
                control.ItemTemplate = SeriesHelper.GetDataTemplateByString(SELLARIOFile.GetListTemplate());

                control.MouseDoubleClick += OnMouseDoubleClick;
            }
        }
    }
}
