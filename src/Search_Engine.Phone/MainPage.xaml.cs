/*
 * Builds a search URL from the text box and the single ticked provider box, then loads it into the
 * embedded browser, which is dimmed with a loading image until each page finishes. The five
 * Checked handlers keep the boxes mutually exclusive, so a click navigates at most once. The
 * flag loaded stays 0 until the first page loads, and the back and forward app bar buttons act only
 * after that, through the page's own script history.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace search_engine
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Each prefix ends with the query parameter's equals sign, so the escaped query text is
        /// appended directly.
        /// </summary>
        private string google = "http://www.google.com/search?as_q=";
        private string bing = "http://www.bing.com/search?q=";
        private string yahoo = "http://search.yahoo.com/search?p=";
        private string yandex = "http://yandex.ru/yandsearch?text=";
        private string rambler = "http://nova.rambler.ru/search?query=";
        /// <summary>
        /// Stays 0 until the first LoadCompleted, then 1 for the life of the page; nothing resets
        /// it.
        /// </summary>
        private int loaded = 0;
        public MainPage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Unticking the other boxes does not raise their Checked handlers, so no handler chain
        /// runs, but a box can still be unticked by hand, leaving none ticked.
        /// </summary>
        private void google_Checked(object sender, RoutedEventArgs e)
        {
            bing1.IsChecked = false;
            yahoo1.IsChecked = false;
            yandex1.IsChecked = false;
            rambler1.IsChecked = false;
        }

        private void bing_Checked(object sender, RoutedEventArgs e)
        {
            google1.IsChecked = false;
            yahoo1.IsChecked = false;
            yandex1.IsChecked = false;
            rambler1.IsChecked = false;
        }

        private void yahoo_Checked(object sender, RoutedEventArgs e)
        {
            bing1.IsChecked = false;
            google1.IsChecked = false;
            yandex1.IsChecked = false;
            rambler1.IsChecked = false;
        }

        private void yandex_Checked(object sender, RoutedEventArgs e)
        {
            bing1.IsChecked = false;
            yahoo1.IsChecked = false;
            google1.IsChecked = false;
            rambler1.IsChecked = false;
        }

        private void rambler_Checked(object sender, RoutedEventArgs e)
        {
            bing1.IsChecked = false;
            yahoo1.IsChecked = false;
            yandex1.IsChecked = false;
            google1.IsChecked = false;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            start.Visibility = Visibility.Collapsed;

            if (google1.IsChecked == true)
            {
              
                // EscapeDataString percent-encodes reserved characters, so 'a b&c' becomes
                // 'a%20b%26c' and the query cannot add extra URL parameters.
                webBrowser1.Navigate(new Uri(google + Uri.EscapeDataString(textBox1.Text), UriKind.Absolute));
            }
            if (bing1.IsChecked == true)
            {
                webBrowser1.Navigate(new Uri(bing + Uri.EscapeDataString(textBox1.Text), UriKind.Absolute));
            }
            if (yahoo1.IsChecked == true)
            {
                webBrowser1.Navigate(new Uri(yahoo + Uri.EscapeDataString(textBox1.Text), UriKind.Absolute));
            }
            if (yandex1.IsChecked == true)
                webBrowser1.Navigate(new Uri(yandex + Uri.EscapeDataString(textBox1.Text), UriKind.Absolute));

            if (rambler1.IsChecked == true)
            {
                webBrowser1.Navigate(new Uri(rambler + Uri.EscapeDataString(textBox1.Text), UriKind.Absolute));
            }
            // All five are false before any box is ticked, or after the ticked box is unticked by hand.
            if (bing1.IsChecked == false && yahoo1.IsChecked == false && yandex1.IsChecked == false && google1.IsChecked == false && rambler1.IsChecked == false)
            {
                MessageBox.Show("choose some engine");

            }
            
        }

        /// <summary>
        /// Undoes the dimming done in webBrowser1_Navigating.
        /// </summary>
        private void webBrowser1_LoadCompleted(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            webBrowser1.Opacity = 1;
            load.Visibility = Visibility.Collapsed;
            loaded = 1;
        }

        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
           
        }

        private void webBrowser1_Navigating(object sender, NavigatingEventArgs e)
        {
            // The dimming and loading image are applied only while yandex1 is unticked.
            if (yandex1.IsChecked == false)
            {
                webBrowser1.Opacity = 0.5;
                load.Visibility = Visibility.Visible;
            }
           
        }

        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            // Before any page has loaded, the click is ignored.
            if (loaded > 0)
            {
                try
                {
                    // Requires IsScriptEnabled on the browser, and any failure of the script call
                    // lands in the catch below.
                    webBrowser1.InvokeScript("eval", "history.go(-1)");
                }
                catch
                {
                    MessageBox.Show("URL failed!");
                }
            }
        }

        private void ApplicationBarIconButton_Click_1(object sender, EventArgs e)
        {
            if (loaded > 0)
            {
                try
                {
                    webBrowser1.InvokeScript("eval", "history.go(1)");
                }
                catch
                {
                    MessageBox.Show("URL failed!");
                }
            }
        }
    }
}
