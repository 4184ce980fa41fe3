/*
 * Code-behind for an about page whose click handlers go back, open an email draft to the support
 * link's address, or open the browser at a fixed site.
 */
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using System.Windows.Controls;
using Microsoft.Phone.Tasks;

namespace WP7.HebrewKeyboard.Client
{
    public partial class About : PhoneApplicationPage
    {
        // Constructor
        public About()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }

        private void support_Click(object sender, RoutedEventArgs e)
        {
            // The recipient is read from the link's displayed text, so editing that text in the
            // markup changes where the mail goes.
            new EmailComposeTask { To = lnkSupport.Content.ToString(), Subject = "TextIt Arabic V1.1 Support"}.Show();
        }

         private void webpage_Click(object sender, RoutedEventArgs e)
        {
            new WebBrowserTask { URL = "http://www.vendor.example" }.Show();
        }
    }
}
