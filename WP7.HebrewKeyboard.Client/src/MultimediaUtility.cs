/*
 * Static helpers that hand text to phone launchers: an email draft, a web search, or an SMS to a
 * number the user picks first. The SMS path is asynchronous, and the message is composed only
 * inside the chooser's Completed callback after the user returns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Device.Location;
using Microsoft.Phone.Tasks;


namespace WP7.HebrewKeyboard.Client
{
    public sealed class MultimediaUtility
    {
        /// <summary>
        /// The private constructor blocks instances, since every member is static.
        /// </summary>
        private MultimediaUtility()
        {
        }

        // For sending emails:
        public static void SendEmail(string body)
        {
            var email = new EmailComposeTask { Body = body };
            email.Show();
        }

        // For performing a search on the Web:
        public static void BingSearch(string searchQuery)
        {
            var search = new SearchTask { SearchQuery = searchQuery };
            search.Show();
        }

        // For sending SMS messages:
        public static void SendSms(string body)
        {
            var chooser = new PhoneNumberChooserTask();
            EventHandler<PhoneNumberResult> completedHandler = (o, result) =>
                {
                    // Cancel means the user backed out of the picker, so no SMS draft opens; any
                    // other result uses the chosen number.
                    if (result.TaskResult == TaskResult.Cancel)
                    {
                        return;
                    }

                    var sms = new SmsComposeTask { To = result.PhoneNumber, Body = body };
                    sms.Show();
                };

            chooser.Completed -= completedHandler;
            chooser.Completed += completedHandler;
            chooser.Show();
        }
    }
}
