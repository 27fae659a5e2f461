/*
 * Lets the user pick an application for opening IDML files. A list view is bound to a fixed list
 * of two entries, each pairing an image resource path with a display name. Select closes the
 * window, and Select Another opens a file dialog limited to .exe files and shows the chosen path
 * in a message box.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Convert2IDML.WindowsForms
{
    /// <summary>
    /// Interaction logic for OpenIdmlWithSelection.xaml
    /// </summary>
    public partial class OpenIdmlWithSelection : Window
    {
        List<CompatibleApplications> _compatibleApplicationList = new List<CompatibleApplications>();
        public OpenIdmlWithSelection()
        {
            InitializeComponent();
            InitializeCompatibleApplicationList();

            // The list is filled before binding, and a plain List raises no change notifications,
            // so entries added later would not appear in the view.
            lvCompatibleApplications.ItemsSource = _compatibleApplicationList;
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnSelectAnother_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.FileName = "";
            openFileDialog.Filter = "IDML Compatible Applications (*.exe)|*.exe";
            openFileDialog.Multiselect = false;
            openFileDialog.Title = "Select Application to Open IDML File(s)";

            // ShowDialog returns a nullable bool; only an explicit true, meaning the user
            // confirmed a file, shows the path.
            Nullable<bool> result = openFileDialog.ShowDialog();
            if (result == true)
            {
                System.Windows.MessageBox.Show(openFileDialog.FileName);

            }
        }


        private void InitializeCompatibleApplicationList()
        {
            CompatibleApplications compatibleApplications = new CompatibleApplications();
            compatibleApplications.IconSourceName = @"/Assets/Images/affinity-publisher-logo.png";
            compatibleApplications.ApplicationNameVersion = "Affinity Publisher";
            _compatibleApplicationList.Add(compatibleApplications);


            compatibleApplications = new CompatibleApplications();
            compatibleApplications.IconSourceName = @"/Assets/Images/quark-express-logo.png";
            compatibleApplications.ApplicationNameVersion = "Quark Express";
            _compatibleApplicationList.Add(compatibleApplications);
        }
    }

    /// <summary>
    /// Item type for the list view; IconSourceName holds an image path under /Assets/Images, and
    /// ApplicationNameVersion holds the display name.
    /// </summary>
    public class CompatibleApplications
    {
        public string IconSourceName { get; set; }
        public string ApplicationNameVersion { get; set; }
    }
}
