/*
 * Modal dialog that lists jobs, each with a check box state, and reports OK or Cancel through
 * DialogResult.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.VisualBasic.CompilerServices;

namespace Config.Form
{
  [DesignerGenerated()]
  public partial class SyncForm : Window
  {

    public SyncForm()
    {
      InitializeComponent();
      // Bindings in the XAML resolve against this window itself.
      DataContext = this;
    }

    private IEnumerable<Item> _Items;

    public IEnumerable<Item> Items { get => _Items; set => _Items = value; }

    private void Button_Ok_Click(object sender, RoutedEventArgs e)
    {
      // Setting DialogResult closes a window opened with ShowDialog and hands the value back to
      // the caller.
      DialogResult = true;
    }

    private void Cancel_Button_Click(object sender, RoutedEventArgs e)
    {
      DialogResult = false;
    }

    public class Item
    {
      private bool _IsChecked;

      public bool IsChecked { get => _IsChecked; set => _IsChecked = value; }

      private Config.Data.Job _Job;

      public Config.Data.Job Job { get => _Job; set => _Job = value; }
    }
  }
}
